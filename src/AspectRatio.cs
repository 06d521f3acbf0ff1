/*
 * Reduces a width and height to an aspect ratio by finding the smallest whole multiplier that
 * turns their quotient into an integer, checked to two decimal places.
 */
using UnityEngine;

public static class AspectRatio{
	
	public static Vector2 GetAspectRatio(int x, int y){
		float unit = (float)x / (float)y;
		int count = 0;
		while(true){
			count += 1;
			// For 1920x1080 the quotient is about 1.7778; counts one to eight give non-integers,
			// and nine gives 16.00, which equals 16, so the result is (16, 9).
			if(System.Math.Round(unit * count, 2) == Mathf.RoundToInt(unit * count)){
				break;
			}
		}
		return new Vector2((float)(System.Math.Round(unit * count, 2)), count);
	}
	
	/// <summary>
	/// Same search as the integer overload, reading width and height from the vector's x and y.
	/// </summary>
	public static Vector2 GetAspectRatio(Vector2 xy){
		float unit = xy.x / xy.y;
		int count = 0;
		while(true){
			count += 1;
			if(System.Math.Round(unit * count, 2) == Mathf.RoundToInt(unit * count)){
				break;
			}
		}
		return new Vector2((float)(System.Math.Round(unit * count, 2)), count);
	}
	
	public static Vector2 GetAspectRatio(int x, int y, bool debug){
		float unit = (float)x / (float)y;
		int count = 0;
		while(true){
			count += 1;
			if(System.Math.Round(unit * count, 2) == Mathf.RoundToInt(unit * count)){
				break;
			}
		}
		if(debug) Debug.Log("Aspect ratio is " + unit*count + ":" + count + " (Resolution: " + x + "x" + y + ")");
		return new Vector2((float)(System.Math.Round(unit * count, 2)), count);
	}
	
	public static Vector2 GetAspectRatio(Vector2 xy, bool debug){
		float unit = xy.x / xy.y;
		int count = 0;
		while(true){
			count += 1;
			if(System.Math.Round(unit * count, 2) == Mathf.RoundToInt(unit * count)){
				break;
			}
		}
		if(debug) Debug.Log("Aspect ratio is " + unit*count + ":" + count + " (Resolution: " + xy.x + "x" + xy.y + ")");
		return new Vector2((float)(System.Math.Round(unit * count, 2)), count);
	}
	
}
