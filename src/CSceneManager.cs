/*
 * Delays a scene change by a fade time counted in frames. NextSceneFadeAnime records the target
 * and resets the timer; each Update adds deltaTime and loads the level once the timer reaches the
 * fade time.
 */
using UnityEngine;

/// <summary>
/// シーン管理（シーンの SceneManagerObject に付く）
/// </summary>
public class CSceneManager : MonoBehaviour
{
	// 次のシーン（フェード中でなければ空）
	private string m_NextScene = string.Empty;
	private float m_FadeTime;
	private float m_FadeTimer;

	/// <summary>
	/// フェードアウトしてから次のシーンを読み込む
	/// </summary>
	public void NextSceneFadeAnime(string _scene, float _fade_time, bool _loading_flg, bool _sound_stop_flg, string _param)
	{
		m_NextScene = _scene;
		m_FadeTime = _fade_time;
		m_FadeTimer = 0f;
	}

	void Update()
	{
		// An empty name means no pending change, so calling NextSceneFadeAnime with an empty name
		// cancels one.
		if(m_NextScene.Length == 0) { return; }

		m_FadeTimer += Time.deltaTime;
		// With 0.17 s and 1/60 s frames, frame 10 reaches 0.1667 and frame 11 reaches 0.1833, so
		// the level loads on frame 11.
		if(m_FadeTimer >= m_FadeTime)
		{
			Application.LoadLevel(m_NextScene);
			m_NextScene = string.Empty;
		}
	}
}
