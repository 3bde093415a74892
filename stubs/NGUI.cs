// Stand-in for the NGUI widgets that src/ uses, written from its callers.
using UnityEngine;
using System.Collections.Generic;

public class UIWidget : MonoBehaviour
{
    /// <summary>
    /// Gives the local position, unlike NGUI, which gives the widget's centre in world space.
    /// </summary>
    public Vector3 worldCenter { get { return transform.localPosition; } }
}

public class UIPanel : MonoBehaviour
{
    public Vector2 clipOffset;
}

public class UIWrapContent : MonoBehaviour
{
    public int itemSize = 100;
    public List<Transform> mChildren = new List<Transform>();

    public void SortBasedOnScrollMovement()
    {
        mChildren.Clear();
        foreach (Transform child in transform) { mChildren.Add(child); }
        mChildren.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        ResetChildPositions();
    }

    public void ResetChildPositions()
    {
        for (int i = 0; i < mChildren.Count; i++) { mChildren[i].localPosition = new Vector3(0, -i * itemSize, 0); }
    }

    public void WrapContent()
    {
        float length = mChildren.Count * itemSize;
        float middle = -(mChildren.Count - 1) * itemSize / 2f + transform.parent.GetComponent<UIPanel>().clipOffset.y;
        foreach (Transform child in mChildren)
        {
            float distance = child.localPosition.y - middle;
            if (distance > length / 2) { child.localPosition = new Vector3(0, child.localPosition.y - length, 0); }
            else if (distance < -length / 2) { child.localPosition = new Vector3(0, child.localPosition.y + length, 0); }
        }
    }
}
