// Stand-in for the Unity engine's drawing parts (Mesh, Material, Renderer, MeshRenderer). Nothing is
// drawn here: a mesh and a material are plain objects, and a renderer only holds whether it is enabled.
namespace UnityEngine
{
    public class Mesh : Object
    {
    }

    public class Material : Object
    {
        public Material(Shader shader)
        {
        }

        public Texture mainTexture { get; set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MeshRenderer : Renderer
    {
    }
}
