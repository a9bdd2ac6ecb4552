/*
 * Dialog for renaming the society's five rank titles. Init fills the inputs from the cached
 * society base info. ClickOk rejects any empty name and asks for confirmation only when at least
 * one name differs from the current one. Confirming sends all five names and closes the dialog,
 * and a background click closes it without saving.
 */
using UnityEngine;
using System.Collections.Generic;
using ixteTro;

public class UISocietyClassName : MonoBehaviour
{
    public GameObject _btnOk;
    public GameObject _btnBg;
    public UIInput _labelR5;
    public UIInput _labelR4;
    public UIInput _labelR3;
    public UIInput _labelR2;
    public UIInput _labelR1;

    void Awake()
    {
        WSUITools.GetOrAddUIEventTrigger(_btnOk, this, "ClickOk");
        WSUITools.GetOrAddUIEventTrigger(_btnBg, this, "Close");
    }

    public void Init()
    {
        PGSocietyBaseInfo info = Game.getGame()._playerInfo._societyInfo._baseInfo;
        // With no base info cached, the inputs keep whatever the prefab holds.
        if (info != null)
        {
            _labelR1.value = info.GetJobName(SociatyJob.R1);
            _labelR2.value = info.GetJobName(SociatyJob.R2);
            _labelR3.value = info.GetJobName(SociatyJob.R3);
            _labelR4.value = info.GetJobName(SociatyJob.R4);
            _labelR5.value = info.GetJobName(SociatyJob.R5);
        }
    }

    public void ClickOk()
    {
        PGSocietyBaseInfo info = Game.getGame()._playerInfo._societyInfo._baseInfo;
        if (info == null)
        {
            return;
        }

        // If any name is empty, an error is shown and nothing is sent.
        if (string.IsNullOrEmpty(_labelR5.value) || string.IsNullOrEmpty(_labelR4.value) || string.IsNullOrEmpty(_labelR3.value) || string.IsNullOrEmpty(_labelR2.value) || string.IsNullOrEmpty(_labelR1.value))
        {
            WSMessageDlg.DoModal(Language.Get("阶位名称不能为空"), true);
            return;
        }

        // When all five names match the current ones, nothing happens and the dialog stays open.
        if (!_labelR5.value.Equals(info.GetJobName(SociatyJob.R5)) ||
                    !_labelR4.value.Equals(info.GetJobName(SociatyJob.R4)) ||
                    !_labelR3.value.Equals(info.GetJobName(SociatyJob.R3)) ||
                    !_labelR2.value.Equals(info.GetJobName(SociatyJob.R2)) ||
                    !_labelR1.value.Equals(info.GetJobName(SociatyJob.R1)))
        {
            WSMessageBox.DoModal(ClickOkBack, 0, Language.Get("提示"), Language.Get("确定要修改阶位名称吗"), Language.Get("确定"), Language.Get("取消"), false);
        }
    }

    private void ClickOkBack(int userData, int btnIndex)
    {
        if (btnIndex == 1)
        {
            // All five ranks are sent, R1 to R5, even when only one name changed.
            List<SociatyJobName> jobList = new List<SociatyJobName>();

            SociatyJobName jobInfoR1 = new SociatyJobName();
            jobInfoR1.job = SociatyJob.R1;
            jobInfoR1.name = _labelR1.value;
            jobList.Add(jobInfoR1);

            SociatyJobName jobInfoR2 = new SociatyJobName();
            jobInfoR2.job = SociatyJob.R2;
            jobInfoR2.name = _labelR2.value;
            jobList.Add(jobInfoR2);

            SociatyJobName jobInfoR3 = new SociatyJobName();
            jobInfoR3.job = SociatyJob.R3;
            jobInfoR3.name = _labelR3.value;
            jobList.Add(jobInfoR3);

            SociatyJobName jobInfoR4 = new SociatyJobName();
            jobInfoR4.job = SociatyJob.R4;
            jobInfoR4.name = _labelR4.value;
            jobList.Add(jobInfoR4);

            SociatyJobName jobInfoR5 = new SociatyJobName();
            jobInfoR5.job = SociatyJob.R5;
            jobInfoR5.name = _labelR5.value;
            jobList.Add(jobInfoR5);

            Game.getGame().SendSocietyChangeJobNames(jobList);
            // The dialog closes right after sending, without waiting for the server's reply.
            Close();
        }
    }

    public void Close()
    {
        PGResouceManage.Instance.DestroyRes(gameObject, 0);
    }
}
