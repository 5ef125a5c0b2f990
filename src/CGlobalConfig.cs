/// <summary>
/// 全体の設定
/// </summary>
public class CGlobalConfig {

	/// <summary>
	/// 保存先の基本PATHの下に足すフォルダ（なしなら空）
	/// </summary>
	public static string FolderAddPath = string.Empty;
}
