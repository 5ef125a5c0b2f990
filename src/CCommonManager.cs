/*
 * Keeps one shared flag that tells whether view updates are locked. Instance finds the object
 * named CommonManagerObject or creates it, caches its component, and Awake keeps it across scene
 * loads, so CPopup's lock outlives a level change.
 */
using UnityEngine;

/// <summary>
/// 共通マネージャ
/// </summary>
public class CCommonManager : MonoBehaviour
{
	static private CCommonManager instance = null;
	static public CCommonManager Instance
	{
		get
		{
			// The cache is filled once; later calls skip the name search.
			if (instance == null)
			{
				GameObject obj = GameObject.Find("CommonManagerObject");
				if (obj == null)
				{
					instance = new GameObject("CommonManagerObject").AddComponent<CCommonManager>();
				}
				else
				{
					instance = obj.GetComponent<CCommonManager>();
				}
			}
			return instance;
		}
	}

	// 画面更新のロック
	private bool m_UpdateViewLock;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void SetUpdateViewLock(bool _lock)
	{
		m_UpdateViewLock = _lock;
	}

	public bool IsUpdateViewLock()
	{
		return m_UpdateViewLock;
	}
}
