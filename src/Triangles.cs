/*
 * Sums the triangle counts of this object's and its children's meshes into Tris whenever
 * Calculeaza is set, also in edit mode.
 */
using UnityEngine;
[ExecuteInEditMode]
public class Triangles : MonoBehaviour {

	MeshFilter[] m;
	public int Tris;
	public bool Calculeaza;
	void Update () {
		if (Calculeaza) {
			Tris = 0;
			Calculeaza = false;
			m = gameObject.GetComponentsInChildren<MeshFilter>();
			foreach (MeshFilter x  in m) {
				int[] q = x.sharedMesh.triangles;
				Tris+=q.Length/3;
			}
		}
	}
}
