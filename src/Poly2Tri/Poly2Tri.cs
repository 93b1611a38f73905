/*
 * The triangulation algorithm choice, which has only DTSweep, and the mode, which is
 * unconstrained, constrained or polygon.
 */
namespace Poly2Tri
{
    public enum TriangulationAlgorithm
    {
        DTSweep
    }

    public enum TriangulationMode
    {
        Unconstrained,
        Constrained,
        Polygon
    }
}
