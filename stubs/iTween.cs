// Stand-in for the iTween tween plug-in: MoveTo really moves the object to the position over that time,
// a step each frame. A new MoveTo on the same object takes over from the one before.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.time = time;
		tween.elapsed = 0;
	}

	public void Update()
	{
		if (elapsed >= time)
			return;
		elapsed += Time.deltaTime;
		transform.position = elapsed >= time ? to : Vector3.Lerp(from, to, elapsed / time);
	}
}
