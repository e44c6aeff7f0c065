/*
 * A factory contract that creates each attachment kind for a skin by name, plus the attachment
 * type names in lowercase.
 */
namespace Spine 
{
	using System;
	
	public interface AttachmentLoader 
	{
		RegionAttachment NewRegionAttachment(Skin skin, String name, String path);
		MeshAttachment NewMeshAttachment(Skin skin, String name, String path);
		WeightedMeshAttachment NewWeightedMeshAttachment(Skin skin, String name, String path);
		/// <summary>
		/// Unlike the other factory methods, bounding boxes take no path argument.
		/// </summary>
		BoundingBoxAttachment NewBoundingBoxAttachment(Skin skin, String name);
	}

	public enum AttachmentType {
		region, boundingbox, mesh, weightedmesh, skinnedmesh
	}
}
