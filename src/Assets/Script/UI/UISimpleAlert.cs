/*
 * On Start, the alert rises from y 120 to 200 over 1.35 s, fades out over 0.5 s after 0.8 s, then
 * destroys itself; durations scale by Time.timeScale.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UISimpleAlert : MonoBehaviour {
	public Text _txtDesc;

	// Use this for initialization
	void Start () {
		this.Init();
	}

	void Init() {
		CanvasGroup cg = this.GetComponent<CanvasGroup>();

		this.transform.localPosition = new Vector2(0, 120f);
		this.transform.DOLocalMoveY(200f, 1.35f * Time.timeScale);
		DOTween.To(() => cg.alpha, x => cg.alpha = x, 0f, 0.5f * Time.timeScale)
			.SetDelay(0.8f * Time.timeScale)
				.OnComplete(() => { 
						GameObject.Destroy(this.gameObject); 
				});
	}
}
