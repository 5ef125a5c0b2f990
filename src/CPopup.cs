/*
 * Shows a popup as one log line and hands button presses to one subscriber. CreatePopup can also
 * set the shared view lock; PressButton forwards the pressed index to OnButtonPressed, whose
 * handler decides what happens next.
 */
using UnityEngine;

/// <summary>
/// ポップアップ（表示はログ）
/// </summary>
public class CPopup : MonoBehaviour
{
	public enum eWINDOW_TYPE
	{
		NORMAL,
	};

	public enum eTITLE_TYPE
	{
		confirm,
	};

	public enum eBUTTON_TYPE
	{
		none,
		yes,
	};

	/// <summary>
	/// ボタンが押された時（ポップアップ、ボタンの番号）
	/// </summary>
	public System.Action<CPopup, int> OnButtonPressed;

	/// <summary>
	/// ポップアップを作成して表示する
	/// </summary>
	public void CreatePopup(eWINDOW_TYPE _window, eTITLE_TYPE _title, int _id, string _text, eBUTTON_TYPE _button1, eBUTTON_TYPE _button2, bool _view_lock)
	{
		// CPopup sets the lock but never clears it; whoever handles the button must.
		if(_view_lock)
		{
			CCommonManager.Instance.SetUpdateViewLock(true);
		}
		Debug.Log("[" + _window + " " + _title + " " + _id + "] " + _text + " [" + _button1 + "] [" + _button2 + "]");
	}

	/// <summary>
	/// ボタンが押された
	/// </summary>
	public void PressButton(int _index)
	{
		// With no subscriber a press does nothing.
		if(OnButtonPressed != null)
		{
			OnButtonPressed(this, _index);
		}
	}
}
