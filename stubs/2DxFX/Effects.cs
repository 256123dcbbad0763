// Stand-in for the sprite-effect plug-in's _2dxFX_ components (settings only, nothing is drawn); not the plug-in's code.
using UnityEngine;

public class _2dxFX_Negative : MonoBehaviour
{
}

public class _2dxFX_Blur : MonoBehaviour
{
}

public class _2dxFX_HSV : MonoBehaviour
{
}

public class _2dxFX_GrayScale : MonoBehaviour
{
}

public class _2dxFX_Outline : MonoBehaviour
{
	public Color _ColorX;
	public float _OutLineSpread;
}

public class _2dxFX_ColorRGB : MonoBehaviour
{
	public float _ColorR;
	public float _ColorG;
	public float _ColorB;
}

public class _2dxFX_Color : MonoBehaviour
{
	public Color _Color;
}
