/*
 * Static helpers for wrapping text into lines, trimming one character, and doing flat geometry on
 * the x and z of a Vector3 while leaving y alone. RotateV3, RotateAroundV3 and firetowardstarget
 * copy x and z into Vector2 values and hand them to RotatePoint. Several methods write their
 * intermediate results into private static fields, so each call overwrites that shared state.
 */
using UnityEngine;
using System.Collections.Generic;

public static class miscfunctions {
	
	/// <summary>
	/// A word joins the current line when the line's length, including its trailing space, plus the
	/// word's length is at most maxchar. Otherwise the line is closed without its trailing space.
	/// For example, with maxchar 10, "aa bbb cccc" becomes "aa bbb" and then "cccc ", because 7
	/// plus 4 is 11. The last line is added as it stands, so it keeps its trailing space.
	/// </summary>
	public static List<string>WordWrap(string text, int maxchar)
	{
		List<string> listline = new List<string>();
		// Split with no arguments breaks on any whitespace, so each extra space between words
		// yields an empty word.
		string[] words = text.Split();
		int i=0;
		string newline = string.Empty;
		int length =0;
		foreach(string item in words){
			length = (newline.Length+words[i].Length);
			if(length <= maxchar)
			{
				newline += words[i]+" ";
			}
			else{
				newline = TrimLast(newline);
				listline.Add(newline);
				newline = words[i]+" ";
			}
			i++;
		}
		listline.Add(newline);
		return listline;
	}
	public static string TrimLast(string source){
		if(source.Length < 1){
			return source;
		}
		return source.Remove(source.Length-1,1);
	}
	public static string TrimFirst(string source){
		if(source.Length < 1){
			return source;
		}
		return source.Remove(0,1);
	}
	/// <summary>
	/// Measures only in the x-z plane, so differences in y are ignored.
	/// </summary>
	public static double DistanceV3(Vector3 v1, Vector3 v2){
		return distance(v1.x,v2.x,v1.z,v2.z);
	}
	public static double distance(float x1, float x2, float y1, float y2){
		double dx = x2 - x1;
		double dy = y2 - y1;
		return System.Math.Sqrt(dx*dx + dy*dy);
	}
	public static string Uppercase(string source){
		if( string.IsNullOrEmpty(source))
		{
			return string.Empty;
		}
		
		return char.ToUpper(source[0]) + source.Substring(1);
	}
	public static Color Darken(Color source, float degree){
		// The three-argument Color constructor sets alpha to 1, so the source alpha is not kept. A
		// degree of 0.5 halves each of r, g and b.
		return new Color(source.r*degree,source.g*degree,source.b*degree);
	}
	public static int ParseString(string source, string toremove){
		source = source.Replace(toremove,string.Empty);
		return System.Convert.ToInt16(source);
	}
	public static double rotatetowards(Vector2 p1, Vector2 p2){
		float dx = p1.x - p2.x;
		float dy = p1.y - p2.y;
		return Mathf.Atan2(dy,dx);
	}
	public static Vector3 RotateV3 (Vector3 center, double angle, float range)
	{
		Vector3 result = center;
		Vector2 v1 = new Vector2(center.x, center.z);
		Vector2 v2 = new Vector2(center.x, center.z +range);
		Vector2 final = RotatePoint(v2, v1, angle);
		result.x = final.x;
		result.z = final.y;
		return result;
	}
	private static double angleInRadians;
	private static double cosTheta;
	private static double sinTheta;
	
	public static Vector3 RotateAroundV3(Vector3 center, Vector3 curpoint, double angle){
		fakep.x = curpoint.x;
		fakep.y = curpoint.z;
		fakecenter.x = center.x;
		fakecenter.y = center.z;
		rotated = RotatePoint(fakep, fakecenter, angle);
		finalp = curpoint;
		finalp.x = rotated.x;
		finalp.z = rotated.y;
		return finalp;
	}
	/// <summary>
	/// Rotates counterclockwise about centerPoint, with the angle given in degrees. For example,
	/// (1,0) rotated about (0,0) by 90 gives about (0,1).
	/// </summary>
	public static Vector2 RotatePoint ( Vector2 pointToRotate, Vector2 centerPoint, double angleInDegrees){
		angleInRadians = angleInDegrees * (System.Math.PI / 180);
		cosTheta = System.Math.Cos(angleInRadians);
		sinTheta = System.Math.Sin(angleInRadians);
		Vector2 p = new Vector2();
		p.x = (float)(
			cosTheta * (pointToRotate.x - centerPoint.x) -
			sinTheta * (pointToRotate.y - centerPoint.y) + centerPoint.x
			);
		p.y = (float)(
			sinTheta * (pointToRotate.x - centerPoint.x) +
			cosTheta * (pointToRotate.y - centerPoint.y) + centerPoint.y
			);
		return p;
	}
	private static Vector2 fakep;
	private static Vector2 fakecenter;
	private static Vector2 rotated;
	private static double degrees;
	private static Vector2 faketarget;
	private static Vector3 finalp;
	public static Vector3 firetowardstarget(Vector3 source, Vector3 target, float range, double offset = 0f){
		fakep.x = source.x;
		fakep.y = source.z + range;
		faketarget.x = target.x;
		faketarget.y = target.z;
		fakecenter.x = source.x;
		fakecenter.y = source.z;
		// Converts the target-to-source angle from radians to degrees. Adding 90 swings the +z
		// point onto the line toward the target. For example, with the source at the origin and
		// the target at x 10, z 0, the angle is 180 and 180+90 is 270, so (0, range) moves to
		// (range, 0).
		degrees = rotate(fakecenter, faketarget) * 57.2957795f;
		finalp = RotatePoint(fakep, fakecenter, degrees+90+offset);
		return new Vector3(finalp.x,source.y,finalp.y);
	}
	
	private static float XDistance;
	private static float YDistance;
	public static double rotate(Vector2 p1, Vector2 p2){
		XDistance = p1.x - p2.x;
		YDistance = p1.y - p2.y;
        // Returns the angle of the direction from p2 to p1 in radians, from -π to π. rotatetowards
        // gives the same value without using the static fields.
        return Mathf.Atan2(YDistance, XDistance);
    }
	
}
