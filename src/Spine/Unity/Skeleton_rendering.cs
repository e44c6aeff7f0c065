/*
 * Skeleton-to-Mesh contracts: a simple generator, a submeshed one whose GenerateMesh takes the
 * instructions that GenerateInstructions returned, and a single-submesh filler.
 */
namespace Spine.Unity {
    using System.Collections.Generic;
    using UnityEngine;
    
    
    public interface ISimpleMeshGenerator {
        
        /// <summary>
        /// Scale is write-only, so callers cannot read back the value they set.
        /// </summary>
        float Scale { set; }
        
        Mesh GenerateMesh(Skeleton skeleton);
        
        Mesh LastGeneratedMesh { get; }
    }

    public interface ISubmeshedMeshGenerator {
        
        List<Slot> Separators { get; }
        
        SubmeshedMeshInstructions GenerateInstructions(Skeleton skeleton);
        
        SubmeshedMesh GenerateMesh(SubmeshedMeshInstructions wholeMeshInstruction);
    }

    public interface ISingleSubmeshGenerator {
        
        void FillMesh(SubmeshInstructions instructions, Mesh meshToFill);
    }


    /// <summary>
    /// Plain data for one submesh; being a struct, it is copied on assignment.
    /// </summary>
    public struct SubmeshInstructions {
        public Skeleton skeleton;
        public int startSlot;
        public int endSlot;
        public Material material;
        public int triangleCount;
        public int vertexCount;
        public int firstVertexIndex;
    }
}
