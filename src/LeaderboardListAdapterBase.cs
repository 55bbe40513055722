/*
 * Base for paged leaderboard lists built on an OSA recycling scroll view; subclasses supply only
 * the leaderboard query key. Start shows the local player's row with placeholder data, creates the
 * data helper and requests the first page. Each response records the server total, updates the
 * player's row when its rank changes, and appends the new entries. Update then requests the next
 * page of 25 whenever fewer than 10 loaded items lie past the last visible one, stopping at the
 * server total or at 1000 records.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Cysharp.Threading.Tasks.Linq;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using Com.TheFallenGames.OSA.DataHelpers;
using UnityEngine;
using GameFeatures.Login;
using Quarito;
using Quarito.ThetaDataAPI;
using Quarito.ThetaLeaderboardAPI;

public abstract class LeaderboardListAdapterBase<T> : OSA <BaseParamsWithPrefab, LeaderboardItemViewHolder<T>> where T: MonoBehaviour, ILeaderboardItemViewable
{
	protected const int RECORDS_PER_PAGE = 25;
	protected const int MAX_RECORDS_RETRIEVED = 1000;
	/// <summary>
	/// This is the prefetch threshold: Update fetches once fewer than this many loaded items remain
	/// past the last visible one.
	/// </summary>
	protected const int REMAINING_ITEMS_NEED_TO_CALL_REFETCH = 10;
	
	[Header("Mine item")]
	[SerializeField][Space(16)] protected T _mineItemLeaderboardView;
	[SerializeField] protected CanvasGroup _mineItemLeaderboardCanvasGroup;
	[Header("UI Title")]
	[SerializeField][Space(16)] protected CanvasGroup _noDataCanvasGroup;
	[SerializeField] protected CanvasGroup _itemViewCanvasGroup;

	[Header("Data")]
	[SerializeField][Space(16)] protected PlayerDataAsset _mainPlayerDataAsset;
	protected LBDataModel _mineLBDataModel;
	/// <summary>
	/// Stays true while a request is out, so Update starts at most one page request at a time.
	/// </summary>
	protected bool isFetchingData;
	/// <summary>
	/// Starts at int.MaxValue so the server-total check in Update does not block fetching until the
	/// first response sets the real total.
	/// </summary>
	protected int totalRecordsFromServer = int.MaxValue;

	
	public SimpleDataHelper<LBDataModel> Data { get; private set; }

	protected abstract string GetLeaderboardQueryType();
	protected abstract LBType GetLBType();

	#region OSA implementation
	protected override void Start()
	{
		// All three groups stay hidden until OnDataRetrieved chooses between the list and the
		// no-data panel.
		CanvasGroupUtils.Disable(_mineItemLeaderboardCanvasGroup);
		CanvasGroupUtils.Disable(_itemViewCanvasGroup);
		CanvasGroupUtils.Disable(_noDataCanvasGroup);

		((ILeaderboardItemViewable)_mineItemLeaderboardView).SetDefaultUI(_mainPlayerDataAsset.UserName.Value, _mainPlayerDataAsset.AvatarIdUsed, _mainPlayerDataAsset.AvatarFrameUsed);
		// Calling this initializes internal data and prepares the adapter to handle item count changes
		Data = new SimpleDataHelper<LBDataModel>(this);

		// Retrieve the models from your server and set items.
		// Assuming you don't have your models instantiated beforehand,
		// Let's retrieve 1st page from your server first.

		// Calling this initializes internal data and prepares the adapter to handle item count changes
		base.Start();
		FetchMoreDataAndUpdate();
		
	}
	
	
	protected override LeaderboardItemViewHolder<T> CreateViewsHolder(int itemIndex)
	{
		var instance = new LeaderboardItemViewHolder<T>();
		
		// Important: supply the type here
		instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);

		return instance;
	}

	protected override void UpdateViewsHolder(LeaderboardItemViewHolder<T> newOrRecycled)
	{
		var model = Data[newOrRecycled.ItemIndex];
		// A row is drawn as the player's when its rank equals the player's own rank from the
		// latest response.
		newOrRecycled.SetupView(model, _mineLBDataModel.rank == model.rank);
	}

	#endregion
	
	#region CRUD data
	
	public void AddItemsAt(int index, IList<LBDataModel> items)
	{
		Data.InsertItems(index, items);
	}

	public void RemoveItemsFrom(int index, int count)
	{
		Data.RemoveItems(index, count);
	}
	
	public void SetItems(IList<LBDataModel> items)
	{
		Data.ResetItems(items);
	}
	
	#endregion

	#region Fetching

	protected void FetchMoreDataAndUpdate()
	{
		isFetchingData = true;
		GetLeaderboardDataRequestModel request = new GetLeaderboardDataRequestModel()
		{
			lbType = GetLeaderboardQueryType(),
			pageNumber = Data.Count/RECORDS_PER_PAGE + 1,
			pageSize = RECORDS_PER_PAGE,
		};
		
		ThetaLeaderboardAPI.GetLeaderboardData(request,
			(result) =>
			{
				// Retrieved
				isFetchingData = false;
				OnDataRetrieved(result);
			},
			(error) =>
			{
				// Nothing is appended on failure. If the first page fails, Data.Count stays 0 and
				// Update never requests again.
				isFetchingData = false;
				CommonLog.LogError("Can't fetch records from leaderboard: " + request.lbType);
			});
	}

	protected void OnDataRetrieved(GetLeaderboardDataResponseModel result)
	{
		totalRecordsFromServer = result.totalRecords;
		
		// 1. My item view
		CanvasGroupUtils.Enable(_mineItemLeaderboardCanvasGroup);
		// The model is replaced only when the rank changes; Refresh then redraws the visible rows
		// so the highlight follows the new rank.
		if(_mineLBDataModel.rank != result.mineLb.rank)
		{
			_mineLBDataModel = result.mineLb;
			_mineItemLeaderboardView.SetupView(_mineLBDataModel, true);
			Refresh(false, true);
		}

		CommonLog.Log("OnDataRetrieved: " + (result.entries == null).ToString());
		if(result.entries != null)
			CommonLog.Log("OnDataRetrieved: " + result.entries.Length.ToString());
		// 2. Additional rank list
		if (result.entries != null && result.entries.Length > 0)
			Data.InsertItemsAtEnd(result.entries);

		// Shows the list if anything has loaded so far, and the no-data panel otherwise.
		if (Data.Count > 0)
		{
			CanvasGroupUtils.Enable(_itemViewCanvasGroup);
		}
		else
		{
			CanvasGroupUtils.Enable(_noDataCanvasGroup);
		}
		
	}

	protected override void Update()
	{
		base.Update();
		
		if(isFetchingData) return;
		
		int lastRecordIndex = Data.Count;
		// Update never fetches for an empty list, which only Start's first request fills, and
		// stops once 1000 records are held.
		if (lastRecordIndex <= 0 || lastRecordIndex >= MAX_RECORDS_RETRIEVED) return;

		if (lastRecordIndex >= totalRecordsFromServer) return;
		
		int lastViewedIndex = _VisibleItems[_VisibleItems.Count - 1].ItemIndex;
		
		// More records need to be added: Please call your server again
		if (lastRecordIndex - (lastViewedIndex+1) < REMAINING_ITEMS_NEED_TO_CALL_REFETCH)
		{
			FetchMoreDataAndUpdate();
		}
	}
	#endregion
}
