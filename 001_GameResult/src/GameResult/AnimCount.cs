using UnityEngine;

namespace GameResult {
	public class AnimCount {
		public delegate void callbackMaxOver( AnimCount obj, int param );	// public にしないと HideInInspector で表示ってのが分からないため、UnityEditorでは不具合あり
		
		[SerializeField][HideInInspector] public int callbackMOParam;
		[SerializeField][HideInInspector] public callbackMaxOver callbackMO;
	
		// 表示上の数値の動き
		int Min;													// 最小値（初期値が最小値より大きい場合は超えた分が切り上がる）
		public int Max;														// 最大値（この値を超えると最小値から始まる〜 loopCount++; ）
		public int StartValue;												// 開始値（表示上の初期値）
		public int Add;														// 加算値
	
		// 加算値の動き
		public int Count;													// 加算カウント（現在のカウント値）（0〜CountMax）
		int CountMax;														// 加算カウント MAX
	
		// 状態
		public bool bEnd;													// 終わったフラグ

		// AnimCount 制御用
		int seq;															// Update() シーケンス

		// 回数
		public int LoopCount;												// ループ回数
		int stepLoopCount;													// wraps the steps before the last one counted in this run
	
		// 外部から調整
		public bool bMaxRate;												// 最大値で％を出すか否か
		int dispNow;														// StartValue と add と loopCount からなる表示用の現在値
		int dispMin;														// 表示用の最小値
		int dispMax;														// 表示用の最大値

		~AnimCount() {
		}
		// バトル以外の非同期用
		public void Set( int min, int max, int start, int add, int count ) {
			StartValue = dispNow = start;
			Add = add;
			Min = min;
			// Max == 0 ではゼロ除算が発生するので
			Max = Mathf.Max( max, 1 );
			CountMax = count;
		
			Count = 0;
			stepLoopCount = 0;
			bEnd = false;
		
			// 初期値とMin値の差分があった分だけ最大最小に足して初期値がループ表示ではありえない回数の表示される加算値を無しにする
			if (StartValue < Min) {
				int dif;
				dif = Max - Min;
				dispMax = Mathf.Max(Max - dif, 1);
				dispMin = Mathf.Max(Min - dif, 0);
			} else {
				dispMax = Max;
				dispMin = Min;
			}
		}
		/// <summary>
		/// Update does nothing until this sets seq to 1. Set alone only prepares the values.
		/// </summary>
		public void Start() {
			seq = 1;
		}
		public void SetStart( int min, int max, int start, int add, int count ) {
			Set( min, max, start, add, count );
			Start();
		}

		// 実行
		public bool Update() {
			switch (seq) {
			case 0:
				break;
			case 1:
				// An Add of zero or less ends without moving, and dispNow stays at StartValue.
				if (Add <= 0) {
					seq++;
				} else {
					// カウント計算
					Count++;
					if (Count >= CountMax || CountMax == 0) {	// CountMax == 0 はバグってるけど発生しても無視
						// このループにて終わり
						Count = CountMax;
						// The final value is recomputed from StartValue + Add, so the per-step
						// truncation does not carry over.
						dispNow = StartValue + Add;
						// 最大値到達
						if (dispNow >= dispMax) {
							// ループ値になる様にして（超えた分ずらす）最大値Maxはそのままにしておく
							dispNow = (dispNow - dispMin) % (dispMax - dispMin) + dispMin;
							// A wrap an earlier step already counted is not counted again.
							if (stepLoopCount == 0) {
								LoopCount++;
							}
						}
						bEnd = true;
						seq = 2;
						// Max値を超えたことを通知
						if (callbackMO != null) {
							// This fires on every finish, whether or not a wrap happened.
							callbackMO(this, callbackMOParam);
						}
					}
					else
					{
						// The step is truncated. With Add 10 and CountMax 4, three steps add 2
						// each and the fourth step snaps to the full total.
						dispNow += (int)((float)Add / CountMax);
						// 最大値到達
						if (dispNow >= dispMax) {
							// ループ値になる様にして（超えた分ずらす）最大値Maxはそのままにしておく
							dispNow = (dispNow - dispMin) % (dispMax - dispMin) + dispMin;
							LoopCount++;
							stepLoopCount++;
						}
					}
				}
				break;
			case 2:
				bEnd = true;
				break;
			}
			// Returns true while the count is still running.
			return bEnd == false;
		}
		public void Skip() {
			// The next Update increments Count past CountMax and takes the finishing branch.
			Count = CountMax;
		}
		public bool IsEnd() {
			return bEnd;
		}
		public int GetNowPoint() {
			return dispNow;
		}
		public float GetNowRate() {
			if (bMaxRate) {
				return 1.0f;
			}
			if (Max == Min) {
				return 0.0f;
			}
			return (float)(dispNow - dispMin) / (dispMax - dispMin);
		}
		public float GetEndRate() {
			if (bMaxRate) {
				return 1.0f;
			}
			if (Max == Min) {
				return 0.0f;
			}
			int nCalc = StartValue + Add;
			// ループ時を加味
			if (LoopCount > 0) {
				nCalc = (nCalc - dispMin) % (dispMax - dispMin) + dispMin;
			}
			return (float)(nCalc - dispMin) / (dispMax - dispMin);
		}
	};
}
