using UnityEngine;

/// <summary>
/// dialog 状態機 紀錄dialog 的狀態
/// </summary>
public interface MidenoDialogStateInterface
{
	/// <summary>
	/// dialog enter  
	/// </summary>
	/// <param name="data">data parm to dialog .</param>
	void OnEnter(object data = null);

	/// <summary>
	/// Returns true when the action was consumed, which stops the global handlers from seeing it.
	/// </summary>
	bool OnAction(string action,object data = null);

	void OnUpdate();

	void OnExit();


}

public abstract class MidenoDialogStateAbstract : MidenoDialogStateInterface
{

	public abstract bool OnAction(string action,object data = null);

	public abstract void OnEnter(object data = null);
	public abstract void OnExit();

	public abstract void OnUpdate();
}
