/*
 * Rotates an object's texture about a UV point: Start installs a material whose shader transforms
 * texture coordinates by _Rotation, and Update sets that matrix each frame.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public partial class UV_Rotate : MonoBehaviour
{
	public float rotateSpeed;
	public Vector2 rotationCenter;
	public Texture texture;

	public UV_Rotate()
	{
		rotateSpeed = 30;
		rotationCenter = Vector2.zero;
	}

	public void Start()
	{
		var material = new Material("Shader \"Rotating Texture\" {" + "Properties { _MainTex (\"Base\", 2D) = \"white\" {} }" + "SubShader {" + "    Pass {" + "        Material { Diffuse (1,1,1,0) Ambient (1,1,1,0) }" + "        Lighting On" + "        SetTexture [_MainTex] {" + "            matrix [_Rotation]" + "            combine texture * primary double, texture" + "        }" + "    }" + "}" + "}");
		material.mainTexture = texture;
		GetComponent<Renderer>().material = material;
	}

	public void Update()
	{
		// The angle comes from total elapsed time, not an increment, so at 30 degrees per second
		// it reaches 90 after three seconds.
		var quaternion = Quaternion.Euler(0, 0, Time.time * rotateSpeed);
		var rotate = Matrix4x4.TRS(Vector3.zero, quaternion, Vector3.one);
		var shiftToOrigin = Matrix4x4.TRS(-rotationCenter, Quaternion.identity, Vector3.one);
		var shiftBack = Matrix4x4.TRS(rotationCenter, Quaternion.identity, Vector3.one);
		// Applied right to left, the matrices shift the centre to the origin, rotate, then shift
		// back, so the texture turns about rotationCenter.
		GetComponent<Renderer>().material.SetMatrix("_Rotation", shiftBack * rotate * shiftToOrigin);
	}
}
