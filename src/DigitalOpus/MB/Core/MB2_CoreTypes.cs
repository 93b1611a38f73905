/*
 * Shared option enumerations for lightmap UV handling, logging and validation depth, along with a
 * progress callback that takes a message and a float, and the TextureBlender contract. A
 * TextureBlender matches shaders by name and returns a color for each pixel while tinting. It also
 * compares and copies a material's non-texture properties and supplies a color when a material has
 * no texture.
 */
using UnityEngine;

namespace DigitalOpus.MB.Core
{
    public enum MB2_LightmapOptions
    {
        preserve_current_lightmapping = 0,
        ignore_UV2 = 1,
        copy_UV2_unchanged = 2,
        generate_new_UV2_layout = 3,
        copy_UV2_unchanged_to_separate_rects = 4,
    }

    public enum MB2_LogLevel
    {
        none = 0,
        error = 1,
        warn = 2,
        info = 3,
        debug = 4,
        trace = 5,
    }

    public enum MB2_ValidationLevel
    {
        none = 0,
        quick = 1,
        robust = 2,
    }

    public delegate void ProgressUpdateDelegate(string msg, float progress);

    public interface TextureBlender
    {
        bool DoesShaderNameMatch(string shaderName);

        void OnBeforeTintTexture(Material sourceMat, string shaderTexturePropertyName);

        Color OnBlendTexturePixel(string shaderPropertyName, Color pixelColor);

        bool NonTexturePropertiesAreEqual(Material materialA, Material materialB);

        void SetNonTexturePropertyValuesOnResultMaterial(Material resultMaterial);

        Color GetColorIfNoTexture(Material m, ShaderTextureProperty texPropertyName);
    }
}
