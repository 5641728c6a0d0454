/*
 * Builds a ribbon mesh that follows a target. Each LateUpdate gets the position and width from
 * UpdateTransform and lets the subclass drop expired sections through RemoveOldTrail. It then puts
 * a new section at the front once the target has moved far enough, and rebuilds the whole mesh
 * from the list. The subclass's U maps each section index to a texture coordinate and a
 * start-to-end colour blend. StartTrail resets the list and turns drawing on, FadeOut narrows the
 * ribbon to nothing before hiding the renderer, and ClearTrail stops everything at once.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent (typeof(MeshFilter))]
[RequireComponent (typeof(MeshRenderer))]
public abstract class AbstractTrail : CachedBehaviour
{
	public Transform target;
	public float time = 2f;
	public float minDistance=0.1f;
	
	public Color startColor = Color.white;
	public Color endColor = new Color(1f, 1f, 1f, 0f);
	public bool twoSided;
	
	/// <summary>
	/// Seconds of fade left, where a negative value means no fade is running; LateUpdate counts it
	/// down and uses it as the width multiplier.
	/// </summary>
	private float fadeOut = -1f;
	
	/// <summary>
	/// Newest section sits at index 0 and the oldest at the end, which is where RemoveOldTrail
	/// trims.
	/// </summary>
	private List<TrailSection> sections = new List<TrailSection>();
	/// <summary>
	/// New sections are added only while this is true; FadeOut can clear it so the trail stops
	/// growing while it fades.
	/// </summary>
	private bool addTrail;
	
	protected abstract float U(int index, int sectionsCount);
	
	protected virtual void UpdateTransform( out Vector3 pos, out float width) {
		pos = target.position;
		width = 1f;
	}
	
    void Start() {
		// Without a target, the trail follows this object's own transform.
		if(target == null)
			target = transform;
    }
	
    public void LateUpdate() {
		if(!renderer.enabled)
			return;
			
		Vector3 pos = new Vector3();
		float width = 1;
		float alpha = 1;
	
		UpdateTransform (out pos, out width);
		
	    // The width multiplier drops from 1 toward 0; at 0 the renderer is switched off, so later
	    // calls return at the top.
	    if (fadeOut > 0f) {
	        fadeOut -= Time.fixedDeltaTime;
	        if (fadeOut <= 0f)
	            renderer.enabled = false;
	        alpha = fadeOut;
	    }
		
        float now = Time.time;

        if (addTrail) {

            RemoveOldTrail(sections, now);

            // Distance is measured from the newest section, and squared lengths are compared, so a
            // minDistance of 0.1 becomes a threshold of 0.01.
            Vector3 dir = sections.Count == 0 ? Vector3.zero : sections[0].point - pos;

            if (sections.Count == 0 || dir.sqrMagnitude > minDistance * minDistance) {
                dir.Normalize();
                var section = new TrailSection();
                section.point = pos;
                // Crossing forward with the step direction gives a sideways vector in the XY
                // plane, so the half-width lies across the path before X and Y are scaled by
                // width.
                section.width = Vector3.Cross(Vector3.forward, dir);
                section.width.Scale(new Vector3(width,width,1));
                section.time = now;
                sections.Insert(0, section);
            }
        }

        var mesh = GetComponent<MeshFilter>().mesh;
        mesh.Clear();

        // At least two sections are needed for one quad; until then the mesh stays cleared.
        if (sections.Count < 2)
            return;

        int num = twoSided ? 3 : 2;

        var verts = new Vector3[sections.Count * num];
        var colors = new Color[sections.Count * num];
        var uvs = new Vector2[sections.Count * num];
        TrailSection section0 = sections[0];
        var worldToLocal = transform.worldToLocalMatrix;

        for (int i = 0; i < sections.Count; i++) {
            section0 = sections[i];
            float u = U(i, sections.Count);
			
			// Fading shrinks the ribbon's width here rather than changing the vertex colours.
			Vector3 scale = Vector3.Scale (section0.width, new Vector3 (alpha, alpha, 1));

            Vector3 v1 = section0.point - scale;
            Vector3 v2 = section0.point + scale;

            verts[i*2] = worldToLocal.MultiplyPoint(v1);
            verts[i*2+1] = worldToLocal.MultiplyPoint(v2);
            if (twoSided)
                verts[i*2+3] = worldToLocal.MultiplyPoint(v1);
            uvs[i*2] = new Vector2(u, 0f);
            uvs[i*2+1] = new Vector2(u, 1f);
            if (twoSided)
                uvs[i*2+2] = new Vector2(u, 0f);

            Color c = Color.Lerp(startColor, endColor, u);
            colors[i * 2] = c;
            colors[i * 2 + 1] = c;
            if (twoSided)
                colors[i * 2 + 2] = c;
        }
        // Each gap between neighbouring sections becomes two triangles; for one-sided sections 0
        // and 1 the indices are 0,1,2 and 2,1,3.
        int tnum = twoSided ? 12 : 6;
        var tris = new int[(sections.Count-1) * tnum];

        for (int i = 0; i < tris.Length/tnum; i++) {
			
	        tris[i * tnum] = i * 2;
	        tris[i * tnum + 1] = i * 2 + 1;
	        tris[i * tnum + 2] = i * 2 + 2;
			
	        tris[i * tnum + 3] = i * 2 + 2;
	        tris[i * tnum + 4] = i * 2 + 1;
	        tris[i * tnum + 5] = i * 2 + 3;

            if (twoSided) {
                tris[i * tnum + 6] = i * 2;
                tris[i * tnum + 7] = i * 2 + 2;
                tris[i * tnum + 8] = i * 2 + 1;

                tris[i * tnum + 9] = i * 2 + 1;
                tris[i * tnum + 10] = i * 2 + 2;
                tris[i * tnum + 11] = i * 2 + 3;
            }
        }

        mesh.vertices = verts;
        mesh.colors = colors;
        mesh.uv = uvs;
        mesh.triangles = tris;
    }

    protected int GetSectionCount() {
        return sections.Count;
    }

    public virtual void StartTrail() {
        sections.Clear();
        fadeOut = -1;
        addTrail = true;
        enabled = true;
        renderer.enabled = true;
    }

    public void ClearTrail() {
        sections.Clear();
        renderer.enabled = false;
        enabled = false;
    }
	
    public void FadeOut(bool addTrail) {
        // Calling again during a fade keeps the time already left instead of restarting it.
        if (fadeOut < 0)
            fadeOut = 1;
        this.addTrail = addTrail;
    }

    protected class TrailSection {
        public Vector3 point;
        public Vector3 width;
        public float time;

        public TrailSection() {}
    }
	
	protected abstract void RemoveOldTrail(List<TrailSection> sections0, float now);
}
