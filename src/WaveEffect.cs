/*
 * Bobs its object 10 units up and back over 0.5 seconds in an endless ping-pong tween started in
 * Start.
 */
using UnityEngine;

public class WaveEffect : MonoBehaviour {

    private TweenPosition tp;

	// Use this for initialization
	void Start () {
        Vector3 pos = transform.localPosition;
        pos.y += 10f;
        tp = TweenPosition.Begin(this.gameObject, 0.5f, pos);
        tp.method = UITweener.Method.Linear;
        tp.style = UITweener.Style.PingPongLoop;
	}
}
