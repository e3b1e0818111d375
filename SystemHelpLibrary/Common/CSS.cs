using System.Linq;

namespace SystemHelpLibrary.Common
{
    /// <summary>
    /// CSS信息
    /// </summary>
    public class CSS
    {
        /// <summary>
        /// All templates are static fields, so this instance carries no state; the strings are read
        /// through the type name. The fields are public and writable, so an assignment anywhere
        /// changes every later page built from them.
        /// </summary>
        public CSS() { }
        /// <summary>
        /// 搜索的试题CSS
        /// </summary>
        public static string cssSearch =  
            "body {margin-left: 5px;margin-top: 5px;margin-right: 5px;margin-bottom: 5px;color:rgb(0, 0, 0);background-color:rgb(255, 255, 255);}#s1{font-size:16px; line-height:24px; font-family:\"宋体\";}#s2{font-size:16px; line-height:24px; font-family:\"宋体\"; border-top:1px dashed #cccccc}#s3{font-size:16px; line-height:24px; font-family:\"宋体\"; border-top:1px dashed #cccccc}#s4{font-size:16px; line-height:24px; font-family:\"宋体\"; border-top:1px dashed #cccccc}#s5{font-size:16px; line-height:24px; font-family:\"宋体\"; border-top:1px dashed #cccccc}";
        /// <summary>
        /// Unlike cssSearch and PaperCss, this string already carries its own &lt;style&gt; wrapper
        /// and can be inserted into a page head as it stands. The other two are bare rules that
        /// need wrapping. Its CSS braces are literal, so it must not go through string.Format
        /// unless each brace is doubled; CorrectCss, by contrast, holds no literal braces and
        /// expects exactly six arguments, {0} to {2} for the local question, answer and analysis
        /// and {3} to {5} for the server's. In ".an label" the background is declared several times
        /// with vendor prefixes, and CSS keeps the last declaration the renderer understands, so
        /// reordering them changes which gradient shows; the DXImageTransform filter only applies
        /// in older Internet Explorer engines.
        /// </summary>
        public static string cssTestPaper ="<style type=\"text/css\">body { background-color: #B2DFF5; font-size: 14px; font-family: Verdana, Geneva, sans-serif; font-weight: normal; padding-bottom: 30px; }body, ul, li, h3, h1 { margin: 0px; padding: 0px; list-style-type: none; }a { text-decoration: none; }div, font, p, td, a { font-size: 14px; }.test { line-height: 30px; width: 100%; margin-bottom: 8px; background-color: #FFF; padding-bottom:5px;}.test:hover { box-shadow: 0px 0px 10px #000; }.test td { vertical-align: top; }.correctbg { border-bottom: 2px solid #39F; color: #39F; }.stem { padding: 5px 10px 0px 20px; }.test .rete { font-size: 12px; color: #ccc; text-align: right; padding: 2px 15px; height: 15px; border-bottom: 1px solid #F2F2F2; }.rete font { color: #68C4AA; float: left; }.an { border-top: #CCC dashed 1px;border-bottom: #CCC dashed 1px; padding: 0px 0px 0px 28px; height: 75px; }.an p { padding-top: 10px; width: 620px; }.an label { border: 1px solid #91AD88; padding: 6px 15pX 4PX 5Px; font-size: 18px; margin-right: 13px; border-radius: 6px; background-color: #EEFAD6; filter: progid:DXImageTransform.Microsoft.Gradient(gradientType=0,startColorStr=#b8c4cb,endColorStr=#f6f6f8); background: -ms-linear-gradient(top, #fff, #E4F2C9); background: -moz-linear-gradient(top,#b8c4cb,#f6f6f8); background: -webkit-gradient(linear, 0% 0%, 0% 100%,from(#E4F2C9), to(#FFF)); background: -webkit-gradient(linear, 0% 0%, 0% 100%, from(#fff), to(#E4F2C9)); background: -webkit-linear-gradient(top, #fff, #E4F2C9); background: -o-linear-gradient(top, #fff, #E4F2C9); display: block; width: auto; float: left; }.an label input { margin-right: 5px; }.work { float: right; font-size: 12PX; border-left: 1px dashed #CCC; }.work a, .difficulty a { color: #666; text-decoration: none; display: block; float: left; font-size: 12px; margin: 5px; width: 60px; height: 25px; text-align: center; }.work .red { color: #F60; }label { padding: 5px; display: block; }</style>";
        /// <summary>
        /// 模拟试卷的CSS
        /// </summary>
        public static string PaperCss =
            "body {margin-left: 5px;margin-top: 5px;margin-right: 5px;margin-bottom: 5px;color:rgb(0, 0, 0);background-color:rgb(255, 255, 255);}#s1{font-size:16px; line-height:24px; font-family:\"宋体\";}#s2{font-size:16px; line-height:24px; font-family:\"宋体\"; font-weight:700; border-top:1px dashed #cccccc}#s3{font-size:16px; line-height:24px; font-family:\"宋体\"; border-top:1px dashed #cccccc}#s4{font-size:16px; line-height:24px; font-family:\"宋体\"; border-top:1px dashed #cccccc}#s5{font-size:16px; line-height:24px; font-family:\"宋体\"; border-top:1px dashed #cccccc}#s6{font-size:16px; line-height:24px; font-family:\"宋体\"; border-top:1px dashed #cccccc}";
        /// <summary>
        /// 纠错的CSS数据
        /// </summary>
        public static string CorrectCss = "<html>" +
        "<head>" +
        "<title></title>" +
        "</head>" +
        "<body>" +
            "<div style=\"font-size:12px;background-color:rgb(255,153,18);\">提交纠错前，请确认下服务器端的试题是否是正确的，如果是正确的请直接点击<a name=\"sysn\" href=\"javascript:void(0)\">同步试卷</a>即可，否则请点击<a name =\"continue\" href=\"javascript:void(0)\">继续提交纠错</a><br />如出现很多需同步试题，是因为网络原因自动更新错误，请到软件模拟测试模块，鼠标右键试卷列表，选择[一键同步全部试卷]</div>" +
            "<table style= \"width='710' border-collapse: collapse; border-width: thin; border-style: solid;\" >" +
            "<tbody style= \" border-collapse: collapse; border-width: thin; border-style: solid;\">" +
            "<tr border=\"1\">" +
            "<td>" +
            "<table cellspacing=\"0\" cellpadding=\"0\" width=\"100%\" border=\"1\">" +
            "<tbody><tr><td colspan=\"2\" align=\"center\" bgcolor=\"#FF9933\">你当前试题数据</td><td colspan=\"2\" align=\"center\" bgcolor=\"#0099FF\">服务器端数据 </td></tr>" +
            "<tr><td width=\"45\">问题：</td><td width=\"300\" bgcolor=\"#FF99FF\"><div><div style=\"font-size:14px;\">{0}</div></div></td>" +
            "<td width=\"45\">问题：</td>" +
            "<td width=\"300\"><div style=\"font-size:14px;\">{3}</div></td>" +
            "</tr>" +
            "<tr>" +
            "<td>答案:</td><td style=\"color:rgb(255, 0, 0);font-size:14px;\">{1}\u00A0</td>" +
            "<td >答案：</td>" +
            "<td style=\"color:rgb(255, 0, 0);font-size:14px;\">{4}</td>" +
            "</tr>" +
            "<tr>" +
            "<td>解析：</td>" +
            "<td style=\"font-size:14px;\">{2}</td>" +
            "<td>解析：</td>" +
            "<td style=\"font-size:14px;\">{5}</td>" +
            "</tr>" +
            "<tr>" +
            "<td  colspan=\"2\"><input style=\"height=30px;width='100%';font-size:14px;\" name =\"sysn\" type='button' value='同步服务器上的数据到本地'/></td>" +
            "<td  colspan=\"2\"><input style=\"height=30px;width='100%';font-size:14px;\" name =\"continue\"  type='button' value='服务器上也有错误？继续提交纠错'/></td>" +
            "</tr></tbody></table></td></tr></tbody></table>" +
            "</body></html>";
    }
}
