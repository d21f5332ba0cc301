/*
 * Logs frames per second about every half second, dividing the frames counted since the last log
 * by real elapsed time, so Time.timeScale does not affect it.
 */
using UnityEngine;

public class debug_fps : MonoBehaviour {
	int frameCount;		//FPSを算出するための変数
	float prevTime;		//FPSを計測した時間

	void Start () {
		//初期化
		frameCount = 0;
		prevTime = 0.0f;
	}

	void Update () {
		frameCount++;			//フレームカウントをインクリメント
		float time = Time.realtimeSinceStartup - prevTime;	//FPSを計測してから経過した時間
		//前回のFPS算出から0.5秒経過していたらFPSを計算
		if (time >= 0.5f) {
			Debug.LogFormat ("{0}fps", frameCount / time);
			frameCount = 0;			//FPS計算用にフレーム数を0にする
			prevTime = Time.realtimeSinceStartup;	//最後にFPSを表示した時間を今の時間にする
		}
	}
}
