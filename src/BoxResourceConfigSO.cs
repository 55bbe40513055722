/*
 * Holds the per-box-type assets and colors that BoxAnimationController applies in SetUp.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;

[CreateAssetMenu(fileName = "BoxResourceConfigSO", menuName = "Configs/OpenBox/BoxResourceConfigSO")]
public class BoxResourceConfigSO : ScriptableObject
{
	[SerializeField] private BoxType _boxType;
	/// <summary>
	/// Addressable references that are loaded as Mesh, Mesh and Material through the resource
	/// cache, not used directly.
	/// </summary>
	[SerializeField] private AssetReference _boxModelTop;
	[SerializeField] private AssetReference _boxModelBottom;
	[SerializeField] private AssetReference _boxMaterial;
	/// <summary>
	/// The glow color goes to the glow image, the background color to the background image, and the
	/// corner color to both corner images.
	/// </summary>
	[SerializeField] private Color _imgGlowColor;
	[SerializeField] private Color _colorBg;
	[SerializeField] private Color _colorCorner;

	public BoxType BoxType => _boxType;
	public AssetReference BoxModelTop => _boxModelTop;
	public AssetReference BoxModelBottom => _boxModelBottom;
	public AssetReference BoxMaterial => _boxMaterial;
	public Color ImgGlowColor => _imgGlowColor;
	public Color ColorBg => _colorBg;
	public Color ColorCorner => _colorCorner;
}
