/*
 * Setup must run first, because it snapshots the children's world positions; getPointAtTime then
 * maps a time to a point, with every span taking equal time.
 */
using UnityEngine;

/// <summary>
/// A smooth (Catmull-Rom) curve through its child nodes, run through in Duration seconds.
/// </summary>
public class SplineController : MonoBehaviour {
	public float Duration = 10;
	
	Vector3[] nodes;
	bool loop;
	
	public void Setup(bool closed){
		loop = closed;
		nodes = new Vector3[transform.childCount];
		for(int i = 0;i < nodes.Length;i++){
			nodes[i] = transform.GetChild(i).position;
		}
	}
	
	public Vector3 getPointAtTime(float t){
		int spans = loop ? nodes.Length : nodes.Length - 1;
		float s = Mathf.Clamp01(t / Duration) * spans;
		// With four closed nodes and a Duration of 4, t = 2.5 gives s = 2.5, span 2 and local 0.5;
		// t at Duration stays in the last span at local 1.
		int i = (int)Mathf.Min(s, spans - 1);
		s -= i;
		Vector3 p0 = Node(i - 1), p1 = Node(i), p2 = Node(i + 1), p3 = Node(i + 2);
		return 0.5f * (2 * p1 + (p2 - p0) * s + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (s * s) + (3 * p1 - p0 - 3 * p2 + p3) * (s * s * s));
	}
	
	Vector3 Node(int i){
		if(loop){
			return nodes[(i + nodes.Length) % nodes.Length];
		}
		return nodes[System.Math.Clamp(i, 0, nodes.Length - 1)];
	}
}
