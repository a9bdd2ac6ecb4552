using UnityEngine;

/// <summary>
/// One recruited child of the player's pyramid: its place, name and level.
/// Prefab: /package_UI/Pyramid/UIPyramidNodeCell
/// </summary>
public class UIPyramidNodeCell : OWTableViewCell {

	public UILabel _index;
	public UILabel _name;
	public UILabel _level;

	public UIPyramidNodeCell()
	{
	}

	public void UpdateInfo(ixteTro.NodeInfo info, int index)
	{
		Index = index;
		if(_index != null)
		{
			_index.text = (index + 1).ToString();
		}
		_name.text = info != null ? info.nikeName : string.Empty;
		_level.text = info != null ? "Lv." + info.level : string.Empty;
	}
}
