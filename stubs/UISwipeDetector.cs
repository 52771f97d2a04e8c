// Stand-in for the UI plug-in's swipe detector: a press and a release of the mouse, both inside its rect,
// that moved far enough make a swipe, sideways or up and down as the larger part of the move goes.
using UnityEngine;

public enum SwipeDirection { left, right, up, down }

public class UISwipeDetector : MonoBehaviour
{
	public delegate void UISwipeDetectorDetectedSwipe(UISwipeDetector sender, SwipeDirection direction);
	public event UISwipeDetectorDetectedSwipe onSwipe;

	const float minimumDistance = 50;
	Rect frame;
	Vector3? start;

	public static UISwipeDetector create(Rect frame, int depth)
	{
		UISwipeDetector detector = new GameObject("UISwipeDetector").AddComponent<UISwipeDetector>();
		detector.frame = frame;
		return detector;
	}

	public void Update()
	{
		Vector3 mouse = Input.mousePosition;
		bool inside = frame.Contains(new Vector3(mouse.x, Screen.height - mouse.y, 0));
		if (Input.GetMouseButtonDown(0))
			start = inside ? mouse : (Vector3?)null;
		if (!Input.GetMouseButtonUp(0) || start == null)
			return;
		float dx = mouse.x - start.Value.x, dy = mouse.y - start.Value.y;
		start = null;
		if (!inside || System.Math.Max(System.Math.Abs(dx), System.Math.Abs(dy)) < minimumDistance || onSwipe == null)
			return;
		if (System.Math.Abs(dx) >= System.Math.Abs(dy))
			onSwipe(this, dx < 0 ? SwipeDirection.left : SwipeDirection.right);
		else
			onSwipe(this, dy > 0 ? SwipeDirection.up : SwipeDirection.down);
	}
}
