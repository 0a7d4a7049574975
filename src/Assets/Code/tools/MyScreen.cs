/*
 * Computes static screen metrics once per run: an aspect-ratio factor against the design
 * resolution and its inverse, the longer screen side, and a LOW/MIDDLE/HIGH tier derived from that
 * side. Because of isInit, later init calls do nothing.
 */
using UnityEngine;

public class MyScreen {

	public static bool isInit = false;
	public static float factor;//终极放大的系数
	public static float inverseFactor;
	public static PhoneType phoneType;
	public static int longSide;
	public static bool isSuperLowPhone = false;

	public static void init()
	{
		if(isInit) return;
		isInit = true;
		Global.isAndroid = Application.platform == RuntimePlatform.Android;

		//游戏以800 * 480 为基础分辨率制作的 factor 为当前屏幕宽高比与基础宽高比之比
		factor = Screen.width * Global.SCREEN_HEIGHT / Global.SCREEN_WIDTH / Screen.height;
		
		inverseFactor = 1f / factor;
		longSide = Screen.width > Screen.height ? Screen.width : Screen.height;
		// The tier depends on the longer side whatever the orientation, so 854 gives MIDDLE and
		// 1280 gives HIGH; a long side of 480 gives LOW and also sets isSuperLowPhone.
		if(longSide < 800) {
			phoneType = PhoneType.LOW;
		}else if (longSide >= 800 && longSide < 1024) {
			phoneType = PhoneType.MIDDLE;
		} else {
			phoneType = PhoneType.HIGH;
		}
		if( longSide <= 480 ) {
			isSuperLowPhone = true;
		} else {
			isSuperLowPhone = false;
		}
	}
	
}
