/*
 * Sets U linearly from 0 at the newest section to 1 at the oldest, and drops sections older than
 * time seconds from the end of the list.
 */
using UnityEngine;

public class Trail : AbstractTrail
{
    protected override float U(int index, int sectionsCount) {
        // With 5 sections, index 2 gives 2 / 4 = 0.5; the caller only reaches this with two or
        // more sections.
        return index / (float) ( sectionsCount - 1);
    }

    protected override void RemoveOldTrail(System.Collections.Generic.List<TrailSection> sections0, float now) {
        while (sections0.Count > 0 && now > sections0[sections0.Count - 1].time + time)
            sections0.RemoveAt(sections0.Count-1);
    }
}
