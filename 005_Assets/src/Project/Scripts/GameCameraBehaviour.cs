/*
 * Rolls the camera around its z axis in a decaying sine wave and shifts its position on request.
 * shake() sets amplitude, period and decay and restarts the phase. Update then rolls the camera
 * each frame until the amplitude falls below 0.01, when the rotation snaps back to identity. The
 * shake fields are static, so every instance shares one shake.
 */
using UnityEngine;
using common.util;

public class GameCameraBehaviour : MonoBehaviour {
	public static GameCameraBehaviour Instance { get { return Singleton< GameCameraBehaviour >.Instance; } }
	void Awake() {
		init();
	}	
	void OnEnable()	{   Singleton<GameCameraBehaviour>.OnEnable( this );    }
	void OnDisable(){	Singleton<GameCameraBehaviour>.OnDisable( this );	}
	
	#region カメラをシェイクするメソッド
	static float shakeSync;		// 同期する角度
	static float shakeAngle;		// ブレの大きさ
	static float shakeInterval;	// ブレる間隔
	static float shakeReduce;		// 1に近いほど収まるのが遅くなる
	
	/// <summary>
	/// カメラの状態を初期化するメソッド
	/// </summary>
	public  void init() {
		transform.rotation = Quaternion.identity;	// カメラの回転を初期化
		shakeAngle = 0;								// カメラのブレの大きさを初期化
	}
	
	void Update() {
		updateShake();			// カメラをブレさせるメソッドを呼ぶ	
	}
	
	/// <summary>
	/// カメラを移動するメソッド
	/// </summary>
	/// <param name="_x">「_x」はカメラが横方向に移動する量</param>
	/// <param name="_y">「_y」はカメラが縦方向に移動する量</param>
	public void move(float _x, float _y) {
		Vector3	vec = transform.position;	// カメラの位置を代入する
		vec.x += _x;	// カメラの横方向の位置に「_x」を足して代入
		vec.y += _y;	// カメラの縦方向の位置に「_y」を足して代入
		transform.position = vec;	// カメラの位置を変更
	}	
	
	void updateShake() {
		// シェイクに関する処理をまとめて、Update()からUpdateShake()を呼べば制御可能なようにする。
		if ( shakeAngle <= 0.0f || Time.timeScale==0.0f ) { return;	}
		
		// 同期の角度を進める
		shakeSync += Time.deltaTime / Time.timeScale * 360 / shakeInterval;
		if ( 360.0f < shakeSync ) { shakeSync = 0; }
		
		// シェイクの大きさをだんだんと小さくする
		shakeAngle *= shakeReduce;
		
		// カメラの回転を変更する
		transform.rotation = Quaternion.Euler( 0, 0, Mathf.Sin(shakeSync * Mathf.Deg2Rad) * shakeAngle );
		
		// ブレがある程度小さくなったら収める
		if ( shakeAngle < 0.01 ) {
			transform.rotation = Quaternion.identity;
			shakeAngle = 0.0f;
		}
	}
	
	/// <summary>
	/// A _reduce below 1 makes the shake fade: angle 2 with reduce 0.9 drops under 0.01 after 51
	/// frames, and the phase advances 360 / _interval degrees per second, counted as deltaTime
	/// divided by timeScale.
	/// </summary>
	public void shake( float _angle, float _interval, float _reduce ) {
		shakeAngle = _angle;
		shakeInterval = _interval;
		shakeReduce = _reduce;
		shakeSync = 0.0f;
	}
	#endregion
}
