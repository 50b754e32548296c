/*
 * Role a GdtLine has beyond its plain value; unhandled fields read back from attachments are
 * created with None.
 */
namespace fenlaNex.Connect.GDT.BL.Processing
{
    public enum GdtLineSpecialMeaningType
    {
        None,
        CompleteFileSize,
        ReceiverId,
        SenderId,
        CharacterSet,
        SoftwareCreator,
        Software,
        SoftwareVersion,
        DeviceOrProcessSpecificField,
        CommentField,
        InternalFieldWhichCanBeSetViaConfigurationDialog,
    }
}
