namespace ThoughtWorks.QRCode.Codec
{
    // PLACEHOLDER so the build compiles; to be filled by its issue.
    public class QRCodeEncoder
    {
    }
}
