using UnityEngine;
using DigitalOpus.MB.Core;

namespace DigitalOpus.MB.Core
{
    /// <summary>
    /// Objects to combine can be prefabs or scene objects. We can be expecting both in a single combine operation, but don't usually do that.
    /// </summary>
    public enum MB_ObjsToCombineTypes
    {
        /// <summary>
        /// Selects whether prefabs, scene objects or both may be combined.
        /// </summary>
        prefabOnly = 0,
        sceneObjOnly = 1,
        dontCare = 2,
    }

    /// <summary>
    /// MB3_TextureCombiner packing algorithm options
    /// </summary>
    public enum MB2_PackingAlgorithmEnum
    {
        UnitysPackTextures = 0,
        MeshBakerTexturePacker = 1,
        MeshBakerTexturePacker_Fast = 2,
    }

    public enum MB_RenderType
    {
        meshRenderer = 0,
        skinnedMeshRenderer = 1,
    }
    /// <summary>
    /// Specifies where we should create a ouput meshes and materials.
    /// </summary>
    public enum MB_OutputOptions
    {
        bakeIntoPrefab = 0,
        bakeMeshsInPlace = 1,
        bakeTextureAtlasesOnly = 2,

        bakeIntoSceneObject = 3,
    }

    /// <summary>
    /// Specifies where we should create ouput meshes.
    /// </summary>

    public enum MB2_OutputOptions
    {
        bakeIntoSceneObject = 0,
        bakeMeshAssetsInPlace = 1,

        bakeIntoPrefab = 2,
    }
}
