/*
 * Gives the stage four-to-five cutscene its images. Start runs once and looks up ten panels by
 * path, starting from this object's name, and loads each panel's picture from the CutScene/cut_png
 * folder under Resources. Each panel gets the same three steps in order: set _MainTex, then reset
 * the offset to zero, then reset the scale to one. The one polygon variable is reused for every
 * lookup, and nothing else is shared between the steps. Most panels sit under one of the two stage
 * objects or directly under this object. Plane08 sits one level deeper, under Plane01.
 */
using UnityEngine;

/// <summary>
/// Same pattern again; a failed Find or a missing texture asset stops Start partway, leaving later
/// panels untextured.
/// </summary>
public class CutSceneStage4 : CutScene {

	// Use this for initialization
	void Start () {
		//4-5 stage_1
		GameObject polygon = GameObject.Find(gameObject.name + "/4-5 stage_1");
		// GameObject.Find only returns active objects, so a panel that is disabled in the scene
		// when Start runs is not found.
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_1") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//4-5 stage_1/*Plane03*/
		polygon = GameObject.Find(gameObject.name + "/4-5 stage_1/Plane03");
		// The path through the parent matters because several cutscenes reuse names like Plane03
		// at different depths.
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_1_zi") as Texture2D);
		// Image names do not follow plane numbers. To change which plane shows which image, edit
		// the path here rather than renaming the asset.
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//4-5 stage_1/*Plane04*/
		polygon = GameObject.Find(gameObject.name + "/4-5 stage_1/Plane04");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_1_fl") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//4-5 stage_2
		polygon = GameObject.Find(gameObject.name + "/4-5 stage_2");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_2") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//4-5 stage_2/*Plane02*/
		polygon = GameObject.Find(gameObject.name + "/4-5 stage_2/Plane02");
		// Of the children under stage_2, only this one takes a stage_2 image, named with a _1
		// suffix.
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_2_1") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//4-5 stage_2/*Plane05*/
		polygon = GameObject.Find(gameObject.name + "/4-5 stage_2/Plane05");
		// Plane05 and Plane07 sit under stage_2 but take stage_1 images, so an image's prefix does
		// not follow the group its plane sits in.
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_1_ch") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//4-5 stage_2/*Plane07*/
		polygon = GameObject.Find(gameObject.name + "/4-5 stage_2/Plane07");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_1_ee") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//Plane01
		polygon = GameObject.Find(gameObject.name + "/Plane01");
		// Plane08 is found below Plane01, so Plane01 must exist and keep its name for both lookups
		// to succeed.
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_2_robot") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//Plane01/*Plane08*/
		polygon = GameObject.Find(gameObject.name + "/Plane01/Plane08");
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_1_zol") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
		
		//Plane06
		polygon = GameObject.Find(gameObject.name + "/Plane06");
		// Plane06 is looked up last even though its number falls between the others. The order of
		// these lookups only matters for which panels are reached if an earlier one fails.
		polygon.renderer.material.SetTexture("_MainTex", Resources.Load("CutScene/cut_png/4-5 stage_1_sl") as Texture2D);
		polygon.renderer.material.mainTextureOffset = new Vector2(0, 0);
		polygon.renderer.material.mainTextureScale = new Vector2(1, 1);
	}
}
