/*
 * Draws a polyline through this object's descendant transforms at startup, one LineRenderer vertex
 * per descendant.
 */
using System;
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(LineRenderer))]
public class Jelolo : MonoBehaviour
{
	float LineWidth;

	public void  Start (){
	LineWidth =0.005f;//vonal vastagsag
	Transform[] children = this.GetComponentsInChildren<Transform>();
	// The array begins with this object's own transform, so three children give four entries and
	// three vertices.
	int lineCount = this.GetComponentsInChildren<Transform>().Length-1;// vonalak szama
	LineRenderer lr = this.GetComponent<LineRenderer>();//line render beolvasas
	lr.SetWidth(LineWidth, LineWidth);
	lr.SetVertexCount (lineCount);
	for(int j= 0; j < lineCount;j++)
	lr.SetPosition (j, children[j+1].position);	
	}

	public void  Main (){}
	
}
