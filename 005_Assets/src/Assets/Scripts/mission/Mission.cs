/*
 * Base for missions whose progress comes from GetCountImpl, with a stored initial count acting as
 * a floor. Evaluate compares that count against the MissionInfo threshold. Complete fixes initial
 * at the threshold and marks the mission done, running OnComplete only when the mission is newly
 * completed. Save reports progress to the server, and CompareTo orders missions for lists.
 */
using System;

public abstract class Mission : IComparable<Mission>, IMission {
	public readonly MissionInfo info;
	private Mission prerequisite;
	private bool completed;
	private MissionEvalType eval = MissionEvalType.Over;
	/// <summary>
	/// Floor for progress under Over. SetInitialCount also pushes it into subclasses that store
	/// their own count.
	/// </summary>
	private int initial;

	protected abstract void OnComplete();

	protected abstract int GetCountImpl();

	public abstract void SetCount(int val);

	/**
	 * 미션 달성 방식이 횟수 이면 count를 측정 해야 하므로 이 생성자 사용.
	 * 생성시 count의 종류도 알려줘야 함.
	 */
	 public Mission(MissionInfo info) : this(info, MissionEvalType.Over) {}

	 public Mission(MissionInfo info, MissionEvalType evalType) {
		this.info = info;
		eval = evalType;
	 }

	 public void SetPrerequisite(Mission pre) {
		prerequisite = pre;
	 }

	 public bool IsCompleted() {
	 	return completed || IsNewlyCompleted();
	 }

	 public bool IsNewlyCompleted() {
	 	return !completed && IsOpen() && Evaluate();
	 }

	 public void Complete(bool newly) {
	 	/* 중간에 달성한 미션은 리셋되서는 안되는 옵션을 지정 할 수 있는 데 그걸 설정 한다 */
		SetInitialCount(GetThreshold());
	 	this.completed = true;
	 	if (newly) {
	 		OnComplete();
	 	}
	 }

	 public int GetId() {
	 	return info.id;
	 }

	 public virtual int GetThreshold() {
	 	return info.threshold;
	 }

	 public virtual int GetRewardValue() {
	 	return info.rewardValue;
	 }

	 public virtual ITEM_ID GetRewardType() {
	 	return info.rewardType;
	 }

	 public bool IsOpen() {
	 	return !completed;
	 }

	 public bool Evaluate() {
	 	if (eval == MissionEvalType.Over) {
	 		// For example, with threshold 10, initial 7 and a live count of 4, the max is 7, so
	 		// the threshold is not yet met.
	 		int count = Math.Max(GetCountImpl(), initial);
	 		return count >= GetThreshold();
	 	}
	 	else if (eval == MissionEvalType.Under) {
	 		int count = Math.Min(GetCountImpl(), initial);
	 		return count <= GetThreshold();
	 	}
	 	return false;
	 }

	 public int GetCount() {
	 	return Math.Max(GetCountImpl(), GetInitialCount());
	 }

	 public void SetInitialCount(int val) {
	 	// An equal value skips SetCount, so a stored count is left untouched.
	 	if (initial != val) {
	 		initial = val;
	 		SetCount(val);
	 	}
	 }

	 public int GetInitialCount() {
	 	return initial;
	 }

	 public string Name {
	 	get { return info.ToString(); }
	 }

	 protected MissionCounter GetCounter(MissionFreq freq) {
		if (freq == MissionFreq.Lifetime) return UserAccount.missionCounter;
		if (freq == MissionFreq.PerGame) return GameInfo.GetInstance().GetMissionCounter();
		return null;
	 }

	 public bool IsChanged() {
	 	// True while progress has risen above initial without passing the threshold.
	 	return IsOpen() && GetCount() > initial && !(GetCount() > GetThreshold());
	 }

	/** 
	 * 미션 보상 기록 서버로 보내고 콜백 호출.
	 * @return SERVER_UPDATING이면 true, 아무 일도 않했으면 false 리턴. 
	 */
	public bool Save(Action callback) {
		// Returns false only for completed missions. A request is sent only when the live count is
		// above initial and at most the threshold, for example initial 3, count 5, threshold 10.
		// Otherwise the callback runs directly.
		if (!IsOpen()) return false;
		int curCount = GetCountImpl();
		if (curCount != initial && curCount <= GetThreshold()) {
			if (initial < curCount) {
				new MissionPerformRequest(this, false).Send(callback);
			} else if (callback != null) {
				callback();
			}
		} else {
			if (callback != null) {
				callback();
			}
		}
		return true;
	}

	 /// <summary>
	 /// Open missions sort before completed ones, newly completed ones come before the rest, and
	 /// ties fall back to ascending id.
	 /// </summary>
	 public int CompareTo(Mission that) {
	 	if (that == null) return -1;
	 	if (completed) {
	 		if (!that.completed) {
	 			return 1;
	 		}
	 	} else {
	 		if (that.completed) {
	 			return -1;
	 		}
	 	}
	 	if (IsNewlyCompleted()) {
	 		if (!that.IsNewlyCompleted()) {
	 			return -1;
	 		}
	 	} else {
	 		if (that.IsNewlyCompleted()) {
	 			return 1;
	 		}
	 	}
	 	return info.id - that.info.id;
	 }

	 public override string ToString() {
	 	return info.Title;
	 }
	}

	public static class MissionCountTypeMethod {
		public static int Code(this MissionCountType id) {
			return (int) id;
		}
	}
