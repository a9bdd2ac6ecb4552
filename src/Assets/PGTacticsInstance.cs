/// <summary>
/// Holds the player's tactics-instance progress from the server (remaining attacks, purchases and
/// one DestroyInstanceInfo record per instance) and answers lookups over that list. IsStageOpen
/// combines the static stage table held by Game with GetTacticsInstance, so the list must be filled
/// before stages are queried.
/// </summary>
public class PGTacticsInstance
{
	public int _leftAttackCount;
    // 已购买的次数
	public int _buyCount;
	// 副本历史记录
	public System.Collections.Generic.List<ixteTro.DestroyInstanceInfo> _instanceInfoList = new System.Collections.Generic.List<ixteTro.DestroyInstanceInfo>();

	// 获取副本历史记录
	public ixteTro.DestroyInstanceInfo GetTacticsInstance (int instanceId) {
		// Linear search that returns the first record whose destroyInstanceId matches; it returns
		// null on an empty list or no match, which IsStageOpen treats as zero stages taken.
		for (int i = 0; i < _instanceInfoList.Count; i++) {
			ixteTro.DestroyInstanceInfo info = _instanceInfoList [i];
			if (info.destroyInstanceId == instanceId) {
				return info;
			}
		}
		return null;
	}

	// 某个关卡是否已攻陷
	public bool IsStageAttacked (int stageId) {
		// Every instance's destroyStageIds is searched, so a match in any instance counts, not
		// only in the instance that owns the stage.
		for (int i = 0; i < _instanceInfoList.Count; i++) {
			ixteTro.DestroyInstanceInfo info = _instanceInfoList [i];
			for (int j = 0; j < info.destroyStageIds.Count; j++) {
                int attackedStageId = info.destroyStageIds[j];
                if (attackedStageId == stageId) {
					return true;
				}
			}
		}
		return false;
	}

	// 某个关卡是否今日已攻陷
	public bool IsStageAttackedToday (int stageId) {
		// Same search over todayStageIds; the flag and the two breaks stop at the first match.
		bool isAttacked = false;
		for (int i = 0; i < _instanceInfoList.Count; i++) {
			ixteTro.DestroyInstanceInfo info = _instanceInfoList [i];
            for (int j = 0; j < info.todayStageIds.Count; j++) {
                int attackedStageId = info.todayStageIds[j];
				if (attackedStageId == stageId) {
					isAttacked = true;
					break;
				}
			}
			if (isAttacked) {
				break;
			}
		}
		return isAttacked;
	}

	// 某关卡是否已开启
	public bool IsStageOpen (int instanceId, int stageId) {
		WSTacticsStageContainer stageDB = Game.getGame ()._wsTacticsStageContainer;
		WSTacticsStage stageData = stageDB.GetPrototype (stageId);
		System.Collections.Generic.List<WSTacticsStage> stageList = stageDB.GetPrototypeListByTacticsInstanceId (instanceId);
		// The index is zero-based; a stage absent from this instance's list gives -1.
		int stageIndex = stageList.IndexOf (stageData);
		int attackedStageCount = 0;
		ixteTro.DestroyInstanceInfo serverInstanceData = GetTacticsInstance (instanceId);
		if (serverInstanceData != null) {
            attackedStageCount = serverInstanceData.destroyStageIds.Count;
		}
		// A stage is open if taken or next in line: with 2 stages destroyed, indices 0, 1 and 2
		// are open and 3 is not; -1 also passes.
		return stageIndex <= attackedStageCount;
	}
}
