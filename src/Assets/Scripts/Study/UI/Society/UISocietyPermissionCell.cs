/*
 * Fills one permission row: the name and five marker objects, each shown or hidden by its matching
 * flag.
 */
using UnityEngine;

public class UISocietyPermissionCell : OWTableViewCell {
	public UILabel _labelName;
    public GameObject _R5;
    public GameObject _R4;
    public GameObject _R3;
    public GameObject _R2;
    public GameObject _R1;

    public void Init(WSSocietyPermission info) {
        _labelName.text = info._name;
        _R5.SetActive(info._r5);
        _R4.SetActive(info._r4);
        _R3.SetActive(info._r3);
        _R2.SetActive(info._r2);
        _R1.SetActive(info._r1);
    }
}
