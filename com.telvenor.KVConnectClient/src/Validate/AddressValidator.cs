/*
 * Checks an address against known accounts: null input throws, otherwise the provider is searched
 * by mail and the address passes only if a returned account's mail matches it ignoring case; a
 * null search result or no match returns a result carrying the key "address.notfound".
 */
using com.telvenor.KVConnectClient.Base.Validation;
using com.telvenor.KVConnectClient.Provider;
using com.telvenor.KVConnectClient.LDAP;
using System;
using System.Collections.Generic;

namespace com.telvenor.KVConnectClient.Validate
{
    public class AddressValidator : IValidator<String>
    {
        public IKVConnectProvider Provider { get; private set; }
        
        public AddressValidator(IKVConnectProvider provider)
        {
            Provider = provider;
        }

        public ValidateResult Validate(String toValidate)
        {
            if (toValidate == null)
                throw new ArgumentNullException("toValidate");

            List<AccountInfo> searchResult = Provider.SearchUser(AccountSearchOption.MAIL, toValidate);
            bool valid = false;
            if (searchResult != null)
            {
                foreach (AccountInfo accountInfo in searchResult)
                {
                    // A null MailAddress makes the expression null, which is not equal to true, so
                    // that account is skipped.
                    if (accountInfo.MailAddress?.ToLower().Equals(toValidate.ToLower()) == true)
                        valid = true;
                }
            }

            if (valid)
                return new ValidateResult();

            return new ValidateResult(true, "address.notfound");
        }

    }
}
