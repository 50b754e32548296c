/*
 * Decides whether an MDN can be sent by checking the ReturnPath and DispositionNotificationTo
 * values of the given item. Both must be non-empty and equal. Then, depending on the flags, each
 * is also passed through an AddressValidator backed by the provider. The constructor with a
 * provider turns both address checks on and the parameterless one turns them off; subclasses can
 * change the flags through the protected setters. The first failing step returns its error key.
 */
using System;
using System.Collections.Generic;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Base.Validation;
using com.telvenor.KVConnectClient.Provider;

namespace com.telvenor.KVConnectClient.Validate
{
    public class CanSendMDNValidator : IValidator<IMDNValueAccess>
    {
        public IKVConnectProvider KvcProvider { get; private set; }

        public bool CheckReturnPath { get; protected set; }

        public bool CheckDispositionNotificationTo { get; protected set; }

        private readonly Dictionary<string, string> AdressMap = new Dictionary<string, string>();

        public CanSendMDNValidator(IKVConnectProvider kvcProvider)
        {
            KvcProvider = kvcProvider;
            CheckReturnPath = true;
            CheckDispositionNotificationTo = true;
        }

        public CanSendMDNValidator()
        {
            CheckReturnPath = false;
            CheckDispositionNotificationTo = false;
        }

        public ValidateResult Validate(IMDNValueAccess toValidate)
        {
            if (toValidate == null)
            {
                throw new ArgumentNullException("toValidate");
            }

            try
            {
                // Cleared first because Dictionary.Add throws on a key left over from an earlier
                // call on the same instance.
                AdressMap.Clear();
                
                string retPath = toValidate.ReturnPath;
                if (string.IsNullOrEmpty(retPath))
                {
                    return new ValidateResult(true, "kvcmessage.error.returnPath.empty");
                }

                string dispTo = toValidate.DispositionNotificationTo;
                if (string.IsNullOrEmpty(dispTo))
                {
                    return new ValidateResult(true, "kvcmessage.error.dispositionNotificationTo.empty");
                }
                
                AdressMap.Add("dispNotifyTo", dispTo);
                AdressMap.Add("retPath", retPath);

                // Ordinal, case-sensitive comparison. Because both values must be equal to get
                // past this point, the two address checks below validate the same string.
                if (!retPath.Equals(dispTo))
                {
                    return new ValidateResult(true, "kvcmessage.error.returnPathAnddispositionNotificationTo.notEqual");
                }

                if (CheckReturnPath)
                {
                    // The address checks need a provider, so enabling them without one ends in
                    // this exception, which the catch below wraps.
                    if (KvcProvider == null)
                    {
                        throw new KVConnectException("KVConnect Provider nicht gesetzt!");
                    }

                    ValidateResult rpFromAd = new AddressValidator(KvcProvider).Validate(retPath);
                    if (rpFromAd.HasError)
                    {
                        return new ValidateResult(true, "kvcmessage.error.returnPath.invalid");
                    }
                }

                if (CheckDispositionNotificationTo)
                {
                    if (KvcProvider == null)
                    {
                        throw new KVConnectException("KVConnect Provider nicht gesetzt!");
                    }

                    ValidateResult dispNotifToAd = new AddressValidator(KvcProvider).Validate(dispTo);
                    if (dispNotifToAd.HasError)
                    {
                        return new ValidateResult(true, "kvcmessage.error.dispositionNotificationTo.invalid");
                    }
                }

                return new ValidateResult();
            }
            catch (KVConnectException e)
            {
                // Only KVConnectException, including any raised inside AddressValidator, is
                // wrapped with this prefix. Other exception types pass through unchanged.
                throw new KVConnectException("Fehler bei der Can Send MDN Validierung: " + e.ToString(), e);
            }
        }
    }
}
