/*
 * Draws a flat textured strip on the XZ plane from a snake's head to a fixed point or to another
 * snake's head. Awake builds a quad with four vertices and two triangles. SetSnake sets the ends,
 * and SetLine rebuilds the vertices and tiles the texture along the strip's length. After the
 * first SetLine, Update redraws every frame so the strip follows the moving heads; Clear drops the
 * target snake, which freezes the end at its last position.
 */
using UnityEngine;

public class GuideLine : MonoBehaviour
{
    private bool isMove;
    private Vector2 moveDir;
    private Vector2 resetOffset;
    private Material material;

    private MeshFilter fileter;
    private Mesh mesh;

    private Vector3 startPos = Vector3.one;
    private Vector3 endPos = Vector3.one;
    private Vector3 rotation = Vector3.zero;

    private SnakeBase mSnakeBase;
    private SnakeBase mSnakeTarget;

    private int[] _triangles = new int[6];
    private Vector2[] _uvs = new Vector2[4];
    private Vector3[] _vertices = new Vector3[4];

    void Awake()
    {
        fileter = gameObject.GetComponent<MeshFilter>();
        isMove = false;
        moveDir = new Vector2(-0.02f, 0);
        mesh = new Mesh();
        // The UVs put u along the line and v across it, so mainTextureScale.x repeats the texture
        // lengthwise.
        _uvs[0] = Vector2.zero;
        _uvs[1] = Vector2.up;
        _uvs[2] = Vector2.right;
        _uvs[3] = Vector2.one;

        _triangles[0] = 0;
        _triangles[1] = 2;
        _triangles[2] = 1;
        _triangles[3] = 2;
        _triangles[4] = 3;
        _triangles[5] = 1;
        mesh.MarkDynamic();
        mesh.Clear();
        mesh.vertices = _vertices;
        mesh.uv = _uvs;
        mesh.triangles = _triangles;
        fileter.mesh = mesh;

        // Reading Renderer.material gives this renderer its own material instance, so the scale
        // change affects only this line.
        material = GetComponent<Renderer>().material;
    }

    void Update()
    {
        if (isMove)
        {
            if (mSnakeTarget != null)
            {
                endPos = mSnakeTarget.GetHeadPos();
            }
            SetLine(mSnakeBase.GetHeadPos());
        }
    }


    public void Clear()
    {
        mSnakeTarget = null;
    }

    public void SetSnake(SnakeBase sb, Vector3 endPos)
    {
        mSnakeBase = sb;
        this.endPos = endPos;
        SetLine(mSnakeBase.GetHeadPos());
    }

    public void SetSnake(SnakeBase sb, SnakeBase end)
    {
        mSnakeBase = sb;
        mSnakeTarget = end;
        SetLine(mSnakeBase.GetHeadPos());
    }

    public void SetLine(Vector3 startPos)
    {
        this.startPos = startPos;
        Vector3 normal = (endPos - startPos).normalized;
        Vector3 normal2 = Vector3.zero;
        // normal2 is the direction rotated 90 degrees in the XZ plane, and each edge is offset 5
        // units from it, giving a strip 10 wide. From (0,0,0) to (0,0,24) the vertices are
        // (-5,0,0), (5,0,0), (-5,0,24) and (5,0,24); the length is 24 and the texture scale is 2.
        normal2.x = -normal.z;
        normal2.z = normal.x;
        _vertices[0] = startPos + normal2 * 5;
        _vertices[1] = startPos - normal2 * 5;
        _vertices[2] = endPos + normal2 * 5;
        _vertices[3] = endPos - normal2 * 5;
        mesh.MarkDynamic();
        mesh.Clear();
        mesh.vertices = _vertices;
        mesh.uv = _uvs;
        mesh.triangles = _triangles;
        fileter.mesh = mesh;

        float ff = CalLineLong();
        material.mainTextureScale = new Vector2(ff / 12, 1);
        isMove = true;
    }

    private float CalLineLong()
    {
        return Mathf.Sqrt(Mathf.Pow(startPos.x - endPos.x, 2) + Mathf.Pow(startPos.z - endPos.z, 2));
    }

    /// <summary>
    /// Gives the heading in degrees, with 0 toward +z and 90 toward +x. It takes the asin of the z
    /// offset over the distance and adjusts the result by quadrant, so an end straight along +x
    /// gives 90 and one toward -x and -z equally gives 225.
    /// </summary>
    private float CalLineAngle()
    {
        float d = Mathf.Sqrt(Mathf.Pow(startPos.x - endPos.x, 2) + Mathf.Pow(startPos.z - endPos.z, 2));
        float angleSin = Mathf.Asin(Mathf.Abs(startPos.z - endPos.z) / d);
        float angle = angleSin * 180 / Mathf.PI;
        if (endPos.x - startPos.x >= 0 && endPos.z - startPos.z >= 0)
        {
            angle = -angle + 90;
        }
        else if (endPos.x - startPos.x <= 0 && endPos.z - startPos.z >= 0)
        {
            angle -= 90;
        }
        else if (endPos.x - startPos.x <= 0 && endPos.z - startPos.z <= 0)
        {
            angle = -angle + 270;
        }
        else if (endPos.x - startPos.x >= 0 && endPos.z - startPos.z <= 0)
        {
            angle += 90;
        }
        return angle;
    }
}
