/*
 * Springs a draggable panel so the grid under this object shows its final rows. The panel is found
 * among the parents on first use, and the component disables itself with a warning when none
 * exists.
 */
using UnityEngine;

public class UIEndOnChild : MonoBehaviour
{
    public UIDraggablePanel mDrag;
    public float springStrength = 500f;

    public void ToEnd(float widgetHeight, int rowCount, int rowSize)
    {
        if (mDrag == null)
        {
            mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);

            if (mDrag == null)
            {
                Debug.LogWarning(GetType() + " requires " + typeof(UIDraggablePanel) +
                    " on a parent object in order to work", this);
                enabled = false;
                return;
            }
        }

        if (mDrag.panel == null)
        {
            return;
        }

        Vector4 clip = mDrag.panel.clipRange;
        Transform dt = mDrag.panel.cachedTransform;
        Vector3 center = dt.localPosition;

        center.x += clip.x;
        center.y += clip.y;

        center = dt.parent.TransformPoint(center);
        Vector3 corner = center - mDrag.currentMomentum * (mDrag.momentumAmount * 0.1f);
        // Leftover drag momentum is dropped so only the spring moves the panel.
        mDrag.currentMomentum = Vector3.zero;

        float dist = float.MaxValue;
        Transform endOnChild = null;
        Transform t = transform;

        if (t.childCount > 0)
        {
            endOnChild = t.GetChild(t.childCount - 1);

            if (endOnChild != null && rowCount > 0)
            {
                Vector3 pos = dt.localPosition;
                widgetHeight = widgetHeight == 0 ? NGUIMath.CalculateRelativeWidgetBounds(endOnChild).size.y : widgetHeight;
                // Target y is height times rowCount minus height times (rowSize - 1): a height of
                // 100, 10 rows and a rowSize of 3 give 800. A height of 0 is first replaced by the
                // last child's measured height.
                pos.y = (Vector3.up * (widgetHeight) * rowCount).y - (widgetHeight * (rowSize - 1));

                SpringPanel.Begin(mDrag.gameObject, pos, springStrength);
            }
        }
    }
}
