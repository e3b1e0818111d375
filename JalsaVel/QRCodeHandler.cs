/*
 * Turns a text string into a QR code image with the ThoughtWorks encoder, optionally with a logo
 * drawn over its centre. Both CreateQRCode overloads map the same display labels to encoder
 * settings: an encode-mode label and an error-correction percentage, falling back to BYTE and H
 * when a label is not recognised. One overload writes the result to a file and reports success as
 * a bool. The other returns the Image itself, or null, for direct display. The overloads share no
 * state, and each call builds its own encoder.
 */
using System;
using System.Text;
using ThoughtWorks.QRCode.Codec;
using System.Drawing;
using System.IO;
namespace JalsaVel
{
 public  class QRCodeHandler
    {
     
     /// <summary>
     /// 保存二维码图片的路径
     /// </summary>
     /// <param name="QRString">二维码内容</param>
     /// <param name="QRCodeEncodeMode">编码模式</param>
     /// <param name="QRCodeScale">大小</param>
     /// <param name="QRCodeVersion">版本</param>
     /// <param name="QRCodeErrorCorrect">错误矫正级别</param>
     /// <param name="filePath">图片保存路径</param>
     /// <param name="hasLogo">LOGO</param>
     /// <returns></returns>
     public bool CreateQRCode(string QRString, string QRCodeEncodeMode, short QRCodeScale, int QRCodeVersion, string QRCodeErrorCorrect,string filePath,bool hasLogo,string logoFilePath)
     {
         // Stays true unless a step inside the try throws; every exception there is caught and
         // reported only as false.
         bool success = true;
         QRCodeEncoder enc = new QRCodeEncoder();
         //编码模式
         switch (QRCodeEncodeMode)
         {
             case "中文":
                 enc.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                 break;
             case "字母":
                 enc.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC;
                 break;
             case "数字":
                 enc.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.NUMERIC;
                 break;
             // Any unrecognised label, including null, falls through to BYTE, the same as "中文", so
             // arbitrary UTF-8 text can still be encoded.
             default:
                 enc.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                 break;
         }
         //图片大小
         enc.QRCodeScale = QRCodeScale;
         //版本
         enc.QRCodeVersion = QRCodeVersion;
         //错误矫正级别
         switch (QRCodeErrorCorrect)
         {
             case "7%":
                 enc.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.L;
                 break;
             case "15%":
                 enc.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
                 break;
             case "25%":
                 enc.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.Q;
                 break;
             case "35%":
                 enc.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H;
                 break;
             // Any label other than the four percentages selects H, the highest correction level,
             // which tolerates the most covered modules, such as those hidden under a centred
             // logo.
             default:
                 enc.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H;
                 break;
         }
         
         try
         {
             //创建二维码
             Image image = enc.Encode(QRString, Encoding.UTF8);

             // Create truncates an existing file, so no bytes of an older, longer image remain.
             FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write);
             // The plain code is written as JPEG first; when hasLogo is set, this file is
             // overwritten further down.
             image.Save(fs, System.Drawing.Imaging.ImageFormat.Jpeg);
             fs.Close();
             if (hasLogo)//添加logo
             {
                 // The logo is loaded only at this point, so a missing logo file makes the method
                 // return false even though the plain JPEG has already been saved.
                 Image logoImage = Image.FromFile(logoFilePath);
                 Graphics g = Graphics.FromImage(image);
                 //设置Logo显示位置（居中）
                 int x = image.Width / 2 - logoImage.Width / 2;
                 int y = image.Height / 2 - logoImage.Height / 2;
                 //画布上绘制图片
                 g.DrawImage(logoImage, new Rectangle(x, y, logoImage.Width, logoImage.Height), 0, 0, logoImage.Width, logoImage.Height, GraphicsUnit.Pixel);
                 g.Dispose();
                 // Replaces the plain JPEG with the version that has the logo; this Save(string)
                 // call picks the format itself rather than forcing JPEG.
                 image.Save(filePath);
                 logoImage.Dispose();

             }
             image.Dispose();
         }
            catch (Exception)
         {
             success = false;
         }
         return success;
     }
     /// <summary>
     /// 直接绑定图片
     /// </summary>
     /// <param name="QRString">二维码内容</param>
     /// <param name="QRCodeEncodeMode">编码模式</param>
     /// <param name="QRCodeScale">大小</param>
     /// <param name="QRCodeVersion">版本</param>
     /// <param name="QRCodeErrorCorrect">错误矫正级别</param>
     /// <returns></returns>
     public Image CreateQRCode(string QRString, string QRCodeEncodeMode, short QRCodeScale, int QRCodeVersion, string QRCodeErrorCorrect,Image logoImage)
     {
         // Builds the same settings mapping as the file-writing overload, so a change to either
         // switch must be mirrored in the other.
         QRCodeEncoder enc = new QRCodeEncoder();
         //编码模式
         switch (QRCodeEncodeMode)
         {
             case "中文":
                 enc.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                 break;
             case "字母":
                 enc.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.ALPHA_NUMERIC;
                 break;
             case "数字":
                 enc.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.NUMERIC;
                 break;
             default:
                 enc.QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE;
                 break;
         }
         //图片大小
         enc.QRCodeScale = QRCodeScale;
         //版本
         enc.QRCodeVersion = QRCodeVersion;
         //错误矫正级别
         switch (QRCodeErrorCorrect)
         {
             case "7%":
                 enc.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.L;
                 break;
             case "15%":
                 enc.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M;
                 break;
             case "25%":
                 enc.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.Q;
                 break;
             case "35%":
                 enc.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H;
                 break;
             default:
                 enc.QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.H;
                 break;
         }

         try
         {
             //创建二维码
             Image image = enc.Encode(QRString, Encoding.UTF8);
             // A null logoImage gives the plain code; the logo is not disposed here, because the
             // caller still owns it.
             if (logoImage != null)
             {
                 // Draws onto the bitmap returned by the encoder, in place, so the image returned
                 // below already carries the logo.
                 Graphics g = Graphics.FromImage(image);
                 //设置Logo显示位置（居中）
                 int x = image.Width / 2 - logoImage.Width / 2;
                 int y = image.Height / 2 - logoImage.Height / 2;
                 //画布上绘制图片
                 g.DrawImage(logoImage, new Rectangle(x, y, logoImage.Width, logoImage.Height), 0, 0, logoImage.Width, logoImage.Height, GraphicsUnit.Pixel);
                 g.Dispose();
             }
             // The caller receives this image and is responsible for disposing it.
             return image;
         }
         catch (Exception )
         {
         
         }
         // Reached only when encoding or drawing threw; callers must handle a null result.
         return null;
     }
    }
}
