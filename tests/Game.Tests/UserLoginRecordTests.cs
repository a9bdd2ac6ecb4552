using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// J4: the recent-server record (UserLoginRecord) kept as JSON (the JSONObject replacement) in PlayerPrefs
public class UserLoginRecordTests
{
    [Fact]
    public void RecordIsReadBackAfterARestartNewestFirstForTheSignedInUser()
    {
        GameWorld.Reset();
        string saved = Engine.PersistentDataPath;
        const string NAME = "赵云 \"Zi\\Long\"/\t1";
        UserLoginRecord.Instance.UpdateRecord(new UserLoginInfo { _roleId = 5000000000L, _name = NAME, _lv = 12, _serverId = 3, _userId = "alice" });
        UserLoginRecord.Instance.UpdateRecord(new UserLoginInfo { _roleId = 8, _name = "Old", _lv = 1, _serverId = 1 });   // no user id: shown to everyone
        UserLoginRecord.Instance.UpdateRecord(new UserLoginInfo { _roleId = 9, _name = "Bob", _lv = 30, _serverId = 2, _userId = "bob" });
        // the same role a level up: its record moves to the front
        UserLoginRecord.Instance.UpdateRecord(new UserLoginInfo { _roleId = 5000000000L, _name = NAME, _lv = 13, _serverId = 3, _userId = "alice" });

        // restart: a fresh game on the same saved preferences
        GameWorld.Reset();
        Engine.PersistentDataPath = saved;
        LoginController.Instance._userId = "alice";
        List<UserLoginInfo> list = UserLoginRecord.Instance.GetInfoListForCurUser();

        Assert.Equal(new[] { 5000000000L, 8L }, list.Select(i => i._roleId));
        Assert.Equal((NAME, "zhao_yun", 13, 3, "alice"), (list[0]._name, list[0]._iconName, list[0]._lv, list[0]._serverId, list[0]._userId));
        Assert.Equal(("Old", 1, string.Empty), (list[1]._name, list[1]._serverId, list[1]._userId));
    }
}
