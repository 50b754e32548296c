/*
 * Maps message types to their creators and validators, and uses these maps to turn Message objects
 * into MIME bytes and back. Subclasses supply the MIME work itself: reading metadata, string
 * replacement, validation, signing and encryption. This base class keeps three dictionaries, which
 * RegisterMessageTyp fills. Registration has to happen before CreateMimeMessage, CreateMessage or
 * Validate are called, because each of them looks up either the exact runtime type or the
 * (Dienstkennung, subject) pair in those dictionaries. Incoming bytes pass through
 * GetMessageMetaInfo, then the pair lookup, then the creator registered for the type that was
 * found.
 */
using Telvenor.Core.Logging;
using System;
using System.Collections.Generic;
using com.telvenor.KVConnectClient.Messages;
using com.telvenor.KVConnectClient.Validate;

namespace com.telvenor.KVConnectClient.Mime {

    public abstract class KVCMimeFactory : IMimeFactory {

        private ILogger Logger = LoggingFactory.GetLogger(typeof(KVCMimeFactory));

        public Dictionary<Type, IBaseMessageCreateor> MappingTypeMessageCreator { get; private set; } = new Dictionary<Type, IBaseMessageCreateor>();
        /// <summary>
        /// Keys are (Dienstkennung, subject) pairs, with null stored as an empty string. Tuple
        /// compares by value, so a new tuple holding the same strings finds the entry.
        /// </summary>
        public Dictionary<Tuple<string, string>, Type> MappingDienstkennungSubjectType { get; private set; } = new Dictionary<Tuple<string, string>, Type>();
        public Dictionary<Type, MessageValidator> MappingTypeMessageValidator { get; private set; } = new Dictionary<Type, MessageValidator>();

        public abstract byte[] DoStringReplace(byte[] mimeMessage, KVCStringReplacer replacer);
        public abstract ValidateResult Validate(byte[] mimeMessage);
        public abstract MessageMetaInfo GetMessageMetaInfo(byte[] mimeMessage);
        public abstract byte[] Sign(byte[] mimeMessage);
        public abstract bool IsSigned(byte[] mimeMessage);
        public abstract byte[] Unsign(byte[] mimeMessage);
        public abstract byte[] Encrypt(byte[] mimeMessage);
        public abstract bool IsEncrypted(byte[] mimeMessage);
        public abstract byte[] Decrypt(byte[] mimeMessage);

        /// <summary>
        /// Adds one type to all three maps. Dictionary.Add throws ArgumentException for a type or
        /// pair that is already registered. The adds run in order, so a duplicate pair throws only
        /// after the type is already in the creator and validator maps. A null Dienstkennung or
        /// subject becomes "", matching the normalisation in CreateMessage.
        /// </summary>
        public void RegisterMessageTyp(Type messageType, string kvcDienstkennung, string subject, IBaseMessageCreateor messageCreator, MessageValidator messageValidator) {
            MappingTypeMessageCreator.Add(messageType, messageCreator);
            MappingTypeMessageValidator.Add(messageType, messageValidator);
            MappingDienstkennungSubjectType.Add(new Tuple<string, string>(kvcDienstkennung ?? "", subject ?? ""), messageType);
        }

        /// <summary>
        /// The lookup uses the exact runtime type, so a subclass of a registered message type needs
        /// its own registration. A creator registered as null counts as missing.
        /// </summary>
        public byte[] CreateMimeMessage(Message message) {
            Type type = message.GetType();
            IBaseMessageCreateor creator = null;
            if (MappingTypeMessageCreator.ContainsKey(type)) {
                creator = MappingTypeMessageCreator[type];
            }
            if (creator == null) {
                throw new NotImplementedException("Message Creator für Type " + type.Name + " nicht registiert!");
            }
            return creator.CreateMimeMessage(message);
        }

        public Message CreateMessage(byte[] mimeMessage) {
            Logger.Debug("Meta-Data erstellen");
            MessageMetaInfo metaInfo = GetMessageMetaInfo(mimeMessage);
            Logger.Debug("Typ ermitteln");
            Type type = null;
            // Uses the same normalisation as RegisterMessageTyp: metadata with no subject looks up
            // (Dienstkennung, ""), so it matches a type registered with a null or empty subject.
            Tuple<string, string> key = new Tuple<string, string>(metaInfo.KVCDienstkennung ?? "", metaInfo.Subject ?? "");
            if (MappingDienstkennungSubjectType.ContainsKey(key)) {
                type = MappingDienstkennungSubjectType[key];
            }
            if (type == null) {
                Logger.Info("Type für Dienstkennung: '" + metaInfo.KVCDienstkennung + "' und Betreff '" + metaInfo.Subject + "' nicht registiert!");
                // Unknown pairs fall back to RAWMessage. RAWMessage needs a registered creator of
                // its own, or the NotImplementedException below is thrown.
                type = typeof(RAWMessage);
            }

            Logger.Debug("MessageCreator erstellen");
            IBaseMessageCreateor messageCreator = null;
            if (MappingTypeMessageCreator.ContainsKey(type)) {
                messageCreator = MappingTypeMessageCreator[type];
            }
            if (messageCreator == null) {
                throw new NotImplementedException("Message Creator für Type " + type.Name + " nicht registiert!");
            }
            Logger.Debug("Messge erstellen");
            Message message = messageCreator.CreateMessage(mimeMessage);
            Logger.Debug("RAW setzen");
            // The original bytes are kept on the result, whatever the creator built from them.
            message.Raw = mimeMessage;

            return message;
        }

        public ValidateResult Validate(Message message) {

            Type type = message.GetType();
            MessageValidator validator = null;
            if (MappingTypeMessageValidator.ContainsKey(type)) {
                validator = MappingTypeMessageValidator[type];
            }
            if (validator == null) {
                throw new NotImplementedException("Validator für Type " + type.Name + " nicht registiert!");
            }

            // The validator sees the message only through a MessageValueAccess wrapper. The lookup
            // is by exact runtime type, as in CreateMimeMessage.
            return validator.Validate(new MessageValueAccess(message));
        }
    }
}
