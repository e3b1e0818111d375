namespace MSExam.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	[global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
	internal class Resources
	{
		
		private static global::System.Resources.ResourceManager resourceMan;
		
		private static global::System.Globalization.CultureInfo resourceCulture;
		
		[global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
		internal Resources()
		{
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ((resourceMan == null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MSExam.Properties.Resources", typeof(Resources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}
		
		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}
		
		internal static System.Drawing.Bitmap all
		{
			get
			{
				object obj = ResourceManager.GetObject("all", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ChoiceAnserColor
		{
			get
			{
				object obj = ResourceManager.GetObject("ChoiceAnserColor", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ChoiceBack
		{
			get
			{
				object obj = ResourceManager.GetObject("ChoiceBack", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ChoiceBack1
		{
			get
			{
				object obj = ResourceManager.GetObject("ChoiceBack1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap choiceBottom
		{
			get
			{
				object obj = ResourceManager.GetObject("choiceBottom", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap choiceBottomRight
		{
			get
			{
				object obj = ResourceManager.GetObject("choiceBottomRight", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ChoiceExplain
		{
			get
			{
				object obj = ResourceManager.GetObject("ChoiceExplain", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ChoicelabLeftTime
		{
			get
			{
				object obj = ResourceManager.GetObject("ChoicelabLeftTime", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap choiceNext
		{
			get
			{
				object obj = ResourceManager.GetObject("choiceNext", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap choiceNext1
		{
			get
			{
				object obj = ResourceManager.GetObject("choiceNext1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ChoiceSave
		{
			get
			{
				object obj = ResourceManager.GetObject("ChoiceSave", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ChoiceTopTip
		{
			get
			{
				object obj = ResourceManager.GetObject("ChoiceTopTip", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap close1
		{
			get
			{
				object obj = ResourceManager.GetObject("close1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap close2
		{
			get
			{
				object obj = ResourceManager.GetObject("close2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap dfdf
		{
			get
			{
				object obj = ResourceManager.GetObject("dfdf", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ExamInfo
		{
			get
			{
				object obj = ResourceManager.GetObject("ExamInfo", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ExamInfoLogin1
		{
			get
			{
				object obj = ResourceManager.GetObject("ExamInfoLogin1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ExamInfoLogin2
		{
			get
			{
				object obj = ResourceManager.GetObject("ExamInfoLogin2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ExamInfoLogin3
		{
			get
			{
				object obj = ResourceManager.GetObject("ExamInfoLogin3", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ExamRerultFrm
		{
			get
			{
				object obj = ResourceManager.GetObject("ExamRerultFrm", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ExamRerultFrmLable
		{
			get
			{
				object obj = ResourceManager.GetObject("ExamRerultFrmLable", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap excel1
		{
			get
			{
				object obj = ResourceManager.GetObject("excel1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap Excel2
		{
			get
			{
				object obj = ResourceManager.GetObject("Excel2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap Excel3
		{
			get
			{
				object obj = ResourceManager.GetObject("Excel3", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ExitCancel
		{
			get
			{
				object obj = ResourceManager.GetObject("ExitCancel", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ExitCancel1
		{
			get
			{
				object obj = ResourceManager.GetObject("ExitCancel1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ExitInfo
		{
			get
			{
				object obj = ResourceManager.GetObject("ExitInfo", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ExitOk
		{
			get
			{
				object obj = ResourceManager.GetObject("ExitOk", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ExitOk1
		{
			get
			{
				object obj = ResourceManager.GetObject("ExitOk1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap Input
		{
			get
			{
				object obj = ResourceManager.GetObject("Input", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap KSflode
		{
			get
			{
				object obj = ResourceManager.GetObject("KSflode", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap Login
		{
			get
			{
				object obj = ResourceManager.GetObject("Login", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap LoginExit
		{
			get
			{
				object obj = ResourceManager.GetObject("LoginExit", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap LoginExit1
		{
			get
			{
				object obj = ResourceManager.GetObject("LoginExit1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap LoginiIn
		{
			get
			{
				object obj = ResourceManager.GetObject("LoginiIn", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap LoginiIn1
		{
			get
			{
				object obj = ResourceManager.GetObject("LoginiIn1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap LoginLoad
		{
			get
			{
				object obj = ResourceManager.GetObject("LoginLoad", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap LoginName
		{
			get
			{
				object obj = ResourceManager.GetObject("LoginName", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap LoginNumber
		{
			get
			{
				object obj = ResourceManager.GetObject("LoginNumber", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap LoginPerNumber
		{
			get
			{
				object obj = ResourceManager.GetObject("LoginPerNumber", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap picExit1
		{
			get
			{
				object obj = ResourceManager.GetObject("picExit1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap picExit2
		{
			get
			{
				object obj = ResourceManager.GetObject("picExit2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap picLoad1
		{
			get
			{
				object obj = ResourceManager.GetObject("picLoad1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap picLoad2
		{
			get
			{
				object obj = ResourceManager.GetObject("picLoad2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ppt1
		{
			get
			{
				object obj = ResourceManager.GetObject("ppt1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ppt2
		{
			get
			{
				object obj = ResourceManager.GetObject("ppt2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap ppt3
		{
			get
			{
				object obj = ResourceManager.GetObject("ppt3", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap Start
		{
			get
			{
				object obj = ResourceManager.GetObject("Start", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap TipForm
		{
			get
			{
				object obj = ResourceManager.GetObject("TipForm", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap TipHide
		{
			get
			{
				object obj = ResourceManager.GetObject("TipHide", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap TipShow
		{
			get
			{
				object obj = ResourceManager.GetObject("TipShow", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap TipSubmit
		{
			get
			{
				object obj = ResourceManager.GetObject("TipSubmit", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap word1
		{
			get
			{
				object obj = ResourceManager.GetObject("word1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap word2
		{
			get
			{
				object obj = ResourceManager.GetObject("word2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap word3
		{
			get
			{
				object obj = ResourceManager.GetObject("word3", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap xzt1
		{
			get
			{
				object obj = ResourceManager.GetObject("xzt1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap xzt2
		{
			get
			{
				object obj = ResourceManager.GetObject("xzt2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap xzt3
		{
			get
			{
				object obj = ResourceManager.GetObject("xzt3", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 下一步_灰_不按
		{
			get
			{
				object obj = ResourceManager.GetObject("下一步(灰)不按", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 下一步_灰_按下
		{
			get
			{
				object obj = ResourceManager.GetObject("下一步(灰)按下", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 下一步1
		{
			get
			{
				object obj = ResourceManager.GetObject("下一步1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 下一步2
		{
			get
			{
				object obj = ResourceManager.GetObject("下一步2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 开始考试并计时_不按
		{
			get
			{
				object obj = ResourceManager.GetObject("开始考试并计时-不按", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 开始考试并计时_按下
		{
			get
			{
				object obj = ResourceManager.GetObject("开始考试并计时-按下", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 开始考试并计时1
		{
			get
			{
				object obj = ResourceManager.GetObject("开始考试并计时1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 开始考试并计时2
		{
			get
			{
				object obj = ResourceManager.GetObject("开始考试并计时2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 新界面1
		{
			get
			{
				object obj = ResourceManager.GetObject("新界面1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 新界面2
		{
			get
			{
				object obj = ResourceManager.GetObject("新界面2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 新界面3
		{
			get
			{
				object obj = ResourceManager.GetObject("新界面3", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 新界面31
		{
			get
			{
				object obj = ResourceManager.GetObject("新界面31", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 新界面32
		{
			get
			{
				object obj = ResourceManager.GetObject("新界面32", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 新界面33
		{
			get
			{
				object obj = ResourceManager.GetObject("新界面33", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 退出1
		{
			get
			{
				object obj = ResourceManager.GetObject("退出1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 退出2
		{
			get
			{
				object obj = ResourceManager.GetObject("退出2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 重输准考证号1
		{
			get
			{
				object obj = ResourceManager.GetObject("重输准考证号1", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
		
		internal static System.Drawing.Bitmap 重输准考证号2
		{
			get
			{
				object obj = ResourceManager.GetObject("重输准考证号2", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}
	}
}
