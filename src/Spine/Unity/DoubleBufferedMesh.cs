/*
 * Alternates between two meshes on successive calls, starting with mesh1, so the mesh returned by
 * the previous call is never handed out next.
 */
using UnityEngine;


namespace Spine.Unity {
	public class DoubleBufferedMesh {
		readonly Mesh mesh1 = SpineMesh.NewMesh(), mesh2 = SpineMesh.NewMesh();
		bool usingMesh1;

		public Mesh GetNextMesh () {
			usingMesh1 = !usingMesh1;
			return usingMesh1 ? mesh1 : mesh2;
		}
	}
}
