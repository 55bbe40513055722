/*
 * Views holder for one recycled list row. CollectViews runs the base setup and then finds the
 * row's T component on the root; SetupView passes each model and its is-mine flag to that
 * component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Assertions;
using Com.TheFallenGames.OSA.Core;
using Quarito.ThetaLeaderboardAPI;
using GameFeatures.UserProfile;

public class LeaderboardItemViewHolder<T> : BaseItemViewsHolder where T: MonoBehaviour, ILeaderboardItemViewable
{
	[SerializeField] private T _leaderboardItemView;
	
	public override void CollectViews()
	{
		// IMPORTANT to initialize BaseItemViewsHolder's vars
		base.CollectViews();
		_leaderboardItemView = root.GetComponent<T>();
	}

	public virtual void SetupView(LBDataModel data, bool isMineData)
	{
		_leaderboardItemView.SetupView(data, isMineData);
	}
}
