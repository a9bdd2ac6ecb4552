/// <summary>
/// Display data for a general, including its quality tier and side.
/// </summary>
public class GeneralUnitInfo
{
	public long _id;
	public string _name;
	public string _icon;
	public ixteTro.OfficerQualityLevel _qLevel; // 品阶
	public bool _isSelf;
}
