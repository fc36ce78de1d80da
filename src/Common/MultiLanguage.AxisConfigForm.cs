/*
 * Adds two texts to the AxisConfigForm language struct. On first access, each property reads its
 * string through the shared iniReader and keeps it in its cached field for later reads. Both use
 * the same section argument and differ only in the key. Section and key names come from
 * Resources2.ActivationGuard.GetProtectedString.
 */
namespace ELSAREL.LorsaTix.Common
{

	/// <summary>
	/// 多语言枚举的封装
	/// </summary>
	public static partial class MultiLanguage
	{
		/// <summary>
		/// 多语言文件中 AxisConfigForm 窗体类语言设置
		/// </summary>
		public partial struct LangAxisConfigFormStruct
		{
			public string ReadSucess { get { return cachedReadSucess != null ? cachedReadSucess : cachedReadSucess = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(47630), Resources2.ActivationGuard.GetProtectedString(47740)); } }
			public string Finish { get { return cachedFinish != null ? cachedFinish : cachedFinish = MultiLanguage.iniReader.ReadLangStrValue(Resources2.ActivationGuard.GetProtectedString(47630), Resources2.ActivationGuard.GetProtectedString(47764)); } }
		}
	}
}
