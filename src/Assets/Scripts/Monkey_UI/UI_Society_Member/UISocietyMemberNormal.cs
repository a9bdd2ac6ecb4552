/*
 * Fills two member cells in one table row; a null record hides that cell instead of filling it.
 */
using System.Security.Cryptography;
using System.Xml.Serialization;
using ixteTro;

public class UISocietyMemberNormal : OWTableViewCell {

	public UISocietyMemberNormalCell _cell1;
	public UISocietyMemberNormalCell _cell2;

	public void Init(SociatyMemberInfo info1,SociatyMemberInfo info2)
	{
		if(info1 != null){
			_cell1.gameObject.SetActive(true);
			_cell1.Init(info1);
		}else{
			_cell1.gameObject.SetActive(false);
		}
		if(info2 != null){
			_cell2.gameObject.SetActive(true);
			_cell2.Init(info2);
		}else{
			_cell2.gameObject.SetActive(false);
		}
	}
}
