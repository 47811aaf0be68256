using UnityEngine;

public class ScreenScale : MonoBehaviour
{
	//端末の縦幅に依存した処理。
	//	Surface Pro や LG Nexus 5
	// 素材の大きさを一定に保いたい時にどうするか
	// ゲームの最大縦の解像度幅を決める。
	public int maxHeight = 1024;

	// Use this for initialization
	void Start ()
	{
		// Only shrinks: a 1536x2048 screen gets 0.5 and becomes 768x1024; shorter screens keep
		// scale 1.
		float scale = (float)maxHeight / Screen.height;
		if (scale > 1.0f) {
			scale = 1.0f;
		}
		int width = (int)(Screen.width * scale);
		int height = (int)(Screen.height * scale);

		if (Screen.height != height) {
			Screen.SetResolution (width, height, true, 15);
		}
	}
}
