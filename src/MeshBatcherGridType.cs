/// <summary>
/// Picks a two-dimensional (0) or three-dimensional (1) grid for mesh batching.
/// </summary>
public enum MeshBatcherGridType
{
    Grid2D = 0,
    Grid3D = 1,
}
