using UnityEngine;

/// <summary>
/// The screen's width and height reduced by their greatest common divisor: 1280x720 gives 16:9.
/// </summary>
public static class AspectRatio {

	public static Vector2 GetAspectRatio(int x, int y) {
		int divisor = x, rest = y;
		while (rest != 0) {
			int next = divisor % rest;
			divisor = rest;
			rest = next;
		}
		return new Vector2(x / divisor, y / divisor);
	}
}
