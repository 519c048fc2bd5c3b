using UnityEngine;
using System.IO;
using System.Reflection;

/// <summary>
/// Saves the player's data as one "name=value" line per UserInfo field in a plain text file.
/// </summary>
public class HSFile {
	static string FilePath
	{
		get { return Path.Combine(Application.persistentDataPath, "userinfo.txt"); }
	}
	
	//isPause, isMarket는 저장하지 않는다
	static FieldInfo[] SavedFields()
	{
		return System.Array.FindAll(typeof(UserInfo).GetFields(BindingFlags.Public | BindingFlags.Static), f => f.FieldType == typeof(int));
	}
	
	public static void FileWrite()
	{
		using(StreamWriter writer = new StreamWriter(FilePath)){
			foreach(FieldInfo field in SavedFields()){
				writer.WriteLine(field.Name + "=" + field.GetValue(null));
			}
		}
	}
	
	/// <summary>
	/// Returns false when nothing has been saved yet.
	/// </summary>
	public static bool FileRead()
	{
		if(!File.Exists(FilePath)){
			return false;
		}
		foreach(string line in File.ReadAllLines(FilePath)){
			string[] pair = line.Split('=');
			FieldInfo field = typeof(UserInfo).GetField(pair[0], BindingFlags.Public | BindingFlags.Static);
			if(pair.Length == 2 && field != null && field.FieldType == typeof(int)){
				field.SetValue(null, int.Parse(pair[1]));
			}
		}
		return true;
	}
}
