/*
 * Builds a procedural stepped stairs mesh drawn as a triangle fan. createStairs stores its
 * arguments in the public fields and lays out an outline of stepCount * 2 + 4 vertices. It then
 * assigns world-scaled UVs with a random offset and white vertex colours, and puts a new Mesh on
 * meshFilter. Start and Update do nothing.
 */
using System;
using UnityEngine;

public class StairsTexture : MonoBehaviour
{
	public MeshFilter meshFilter;
	public MeshRenderer meshRenderer;

    public float stairStepWidth;
	public float stairStepHeight;
	public int stepCount;
	public float firstStepPos;
	public float emptyHeight;
	public float emptyWidth;
	public float textureScale;

    private void Start()
    {

    }

    private void Update()
    {
        
    }

    public void createStairs(float aStairStepWidth, float aStairStepHeight,
        int aStepCount, float aFirstStepPos, float aEmptyHeight, float aEmptyWidth,
        float aTextureScale)
	{
		stairStepWidth = aStairStepWidth;
		stairStepHeight = aStairStepHeight;
		stepCount = aStepCount;
		firstStepPos = aFirstStepPos;
		emptyHeight = aEmptyHeight;
		emptyWidth = aEmptyWidth;
		textureScale = aTextureScale;

		Mesh stairsMesh = new Mesh();
		// A random suffix keeps the mesh names apart, although uniqueness is not guaranteed.
		stairsMesh.name = gameObject.name + "Mesh" + UnityEngine.Random.Range(0, 1000000);
		meshFilter.mesh = stairsMesh;

         // Vertex 0 and 1 are the left edge's bottom and top, then come two per step (upper then
         // lower corner), and last the right edge at y 0 and its bottom. For stepCount 3 that
         // gives 10 vertices and 8 triangles.
         Vector3[] vertices = new Vector3[stepCount * 2 + 4];
         Vector2[] uv = new Vector2[vertices.Length];
         Color[] colors = new Color[vertices.Length];
         int[] triangles = new int[(stepCount*2 + 2) * 3];

        vertices[0] = new Vector3(-emptyWidth * 0.5f, -emptyHeight, 0);
         vertices[1] = new Vector3(-emptyWidth * 0.5f, stepCount * stairStepHeight, 0);

         for (int i = 0; i < stepCount; i++)
         {
             // Step i sits at x = firstStepPos - (stepCount - 1 - i) * width, so the last step
             // lands on firstStepPos, and it runs from (stepCount - i) * height down to one step
             // lower.
             vertices[2 + i * 2] = new Vector3(-(stepCount - 1 - i)*stairStepWidth + firstStepPos, (stepCount - i) * stairStepHeight);
             vertices[2 + i * 2 + 1] = new Vector3(-(stepCount - 1 - i) * stairStepWidth + firstStepPos, (stepCount - i - 1) * stairStepHeight);
         }

         vertices[vertices.Length - 2] = new Vector3(emptyWidth * 0.5f, 0, 0);
         vertices[vertices.Length - 1] = new Vector3(emptyWidth * 0.5f, -emptyHeight, 0);

         // The UVs are position times textureScale, so texture density doesn't depend on size, and
         // a random offset varies the visible patch between stairs.
         float uvOffsetX = UnityEngine.Random.value;
         float uvOffsetY = UnityEngine.Random.value;
         for (int i = 0; i < uv.Length; i++)
         {
             uv[i] = new Vector2(vertices[i].x * textureScale + uvOffsetX, vertices[i].y * textureScale + uvOffsetY);
         }

         for (int i = 0; i < colors.Length; i++)
         {
             colors[i] = Color.white;
         }

         // Triangle i is (0, i + 1, i + 2), fanned from vertex 0. The highest i, stepCount * 2 +
         // 1, reaches vertex stepCount * 2 + 3, which is the last vertex.
         for (int i = 0; i < stepCount*2 + 2; i++)
         {
             triangles[i * 3] = 0;
             triangles[i * 3 + 1] = i + 1;
             triangles[i * 3 + 2] = i + 2;
         }

         // Vertices are set before triangles because Unity checks triangle indices against the
         // current vertex array.
         stairsMesh.Clear();
         stairsMesh.vertices = vertices;
         stairsMesh.triangles = triangles;
         stairsMesh.colors = colors;
         stairsMesh.uv = uv;

         // Bounds are recalculated from the new vertices so culling uses the new shape.
         stairsMesh.RecalculateBounds();
     }
}
