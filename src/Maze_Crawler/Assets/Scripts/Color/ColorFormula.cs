/*
 * Builds a Unity Color from 0–255 integer RGB channel values.
 */
using UnityEngine;

//颜色转换公式
public class ColorFormula{
	//将0-255的RGB色彩空间转换为0-1的
	public static Color Term255(int r,int g,int b,int a){
		return new Color(r/255f, g/255f,b/255f,a);
	} 
}
