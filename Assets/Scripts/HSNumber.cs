using UnityEngine;

/// <summary>
/// Draws a number with one copy of a digit prefab per digit. The prefab's texture is a strip of the
/// ten digits in one row; each copy shows its digit's tenth of it.
/// </summary>
public class HSNumber {
	
	/// <summary>
	/// align 1 starts at the position and runs right, -1 ends at it, 0 centres on it; digits stand
	/// gap apart.
	/// </summary>
	public static void setNumber(GameObject prefab, GameObject[] digits, int value, Vector3 position, float gap, int align)
	{
		string text = value.ToString();
		float start = position.x;
		if(align == -1){
			start -= (text.Length - 1) * gap;
		}else if(align == 0){
			start -= (text.Length - 1) * gap / 2;
		}
		for(int i = 0; i < text.Length && i < digits.Length; i++){
			Vector3 place = new Vector3(start + i * gap, position.y, position.z);
			digits[i] = (GameObject)Object.Instantiate(prefab, place, Quaternion.identity);
			digits[i].renderer.material.SetTextureScale("_MainTex", new Vector2(0.1f, 1f));
			digits[i].renderer.material.SetTextureOffset("_MainTex", new Vector2((text[i] - '0') / 10f, 0f));
		}
	}
	
	public static void setNumber(GameObject prefab, GameObject[] digits, int value, Vector3 position, float gap, int align, Vector3 scale)
	{
		setNumber(prefab, digits, value, position, gap, align);
		foreach(GameObject digit in digits){
			if(digit){
				digit.transform.localScale = scale;
			}
		}
	}
	
	public static void updateNumber(GameObject prefab, GameObject[] digits, int value, Vector3 position, float gap, int align)
	{
		delNumber(digits);
		setNumber(prefab, digits, value, position, gap, align);
	}
	
	public static void updateNumber(GameObject prefab, GameObject[] digits, int value, Vector3 position, float gap, int align, Vector3 scale)
	{
		delNumber(digits);
		setNumber(prefab, digits, value, position, gap, align, scale);
	}
	
	public static void delNumber(GameObject[] digits)
	{
		for(int i = 0; i < digits.Length; i++){
			if(digits[i]){
				Object.Destroy(digits[i]);
			}
			digits[i] = null;
		}
	}
}
