/*
 * An invisible UI graphic whose clickable area is the attached PolygonCollider2D: it builds an
 * empty mesh, and a raycast hits only where the collider overlaps the point.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPolygon : Image
{
    private PolygonCollider2D _polygon;

    private PolygonCollider2D polygon => _polygon != null ? _polygon : _polygon = GetComponent<PolygonCollider2D>();

    protected UIPolygon()
    {
        useLegacyMeshGeneration = true;
    }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();
    }

    public override bool IsRaycastLocationValid(UnityEngine.Vector2 screenPoint, UnityEngine.Camera eventCamera)
    {
        return polygon.OverlapPoint(screenPoint);
    }
}
