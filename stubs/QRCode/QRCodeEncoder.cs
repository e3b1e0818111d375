// Stand-in for ThoughtWorks.QRCode's QRCodeEncoder (package not served): the members QRCodeHandler uses, drawn by QRCoder.
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }
        public enum ERROR_CORRECTION { L, M, Q, H }  // same values as QRCoder's ECCLevel (L = 0 ... H = 3)

        public ENCODE_MODE QRCodeEncodeMode;
        public int QRCodeScale;
        public int QRCodeVersion;
        public ERROR_CORRECTION QRCodeErrorCorrect;

        // Version 0 lets the size follow the content; BYTE mode writes the text as UTF-8, the other modes are chosen from the text.
        public Bitmap Encode(string content, Encoding encoding)
        {
            QRCodeData data = new QRCodeGenerator().CreateQrCode(content, (QRCodeGenerator.ECCLevel)QRCodeErrorCorrect,
                QRCodeEncodeMode == ENCODE_MODE.BYTE && encoding.CodePage == 65001, false, QRCodeGenerator.EciMode.Default, QRCodeVersion > 0 ? QRCodeVersion : -1);
            return new QRCoder.QRCode(data).GetGraphic(QRCodeScale, Color.Black, Color.White, false);
        }
    }
}
