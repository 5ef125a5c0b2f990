using UnityEngine;

/// <summary>
/// ファイル管理マネージャと組になるオブジェクト
/// </summary>
public class CFileObject : MonoBehaviour {
}
