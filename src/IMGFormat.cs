/*
 * Image file formats to choose between: TGA or JPEG.
 */
using UnityEngine;

public enum IMGFormat { Tga, Jpg }
