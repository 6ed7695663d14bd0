/*
 * Holds auction state as plain properties over private fields, with no logic of its own; each list
 * starts empty and each number starts at zero until a caller assigns it.
 */
using System.Collections.Generic;
using Shark;

public class AuctionData
{
	private int m_nReviewCount;

	private int m_nCurrentPage;

	private int m_nTotalPage;

	private int m_nRecommendPrice;

	/// <summary>
	/// Getters hand out the stored list itself, so a caller that adds to or clears it changes this
	/// object's state; setters replace the reference with no null check.
	/// </summary>
	public List<SMDAuctionItem> UserStall
	{
		get
		{
			return this.m_UserStall;
		}
		set
		{
			this.m_UserStall = value;
		}
	}

	/// <summary>
	/// Kept separate from CaredItems, and nothing here keeps the two lists in step.
	/// </summary>
	public List<long> CaredItemGuids
	{
		get
		{
			return this.m_CaredItemGuids;
		}
		set
		{
			this.m_CaredItemGuids = value;
		}
	}

	public List<SMDAuctionItem> CaredItems
	{
		get
		{
			return this.m_CaredItems;
		}
		set
		{
			this.m_CaredItems = value;
		}
	}

	public List<SMDAuctionItem> SearchItems
	{
		get
		{
			return this.m_SearchItems;
		}
		set
		{
			this.m_SearchItems = value;
		}
	}

	/// <summary>
	/// Neither page value is checked against the other or against zero.
	/// </summary>
	public int CurrentPage
	{
		get
		{
			return this.m_nCurrentPage;
		}
		set
		{
			this.m_nCurrentPage = value;
		}
	}

	public int TotalPage
	{
		get
		{
			return this.m_nTotalPage;
		}
		set
		{
			this.m_nTotalPage = value;
		}
	}

	public int ReviewCount
	{
		get
		{
			return this.m_nReviewCount;
		}
		set
		{
			this.m_nReviewCount = value;
		}
	}

	public int RecommendPrice
	{
		get
		{
			return this.m_nRecommendPrice;
		}
		set
		{
			this.m_nRecommendPrice = value;
		}
	}

	public List<SMDAuctionItem> PriceItems
	{
		get
		{
			return this.m_PriceItems;
		}
		set
		{
			this.m_PriceItems = value;
		}
	}

	public List<SMDAuctionDealRecord> DealRecords
	{
		get
		{
			return this.m_DealRecords;
		}
		set
		{
			this.m_DealRecords = value;
		}
	}

	private List<SMDAuctionItem> m_UserStall = new List<SMDAuctionItem>();

	private List<SMDAuctionItem> m_CaredItems = new List<SMDAuctionItem>();

	private List<long> m_CaredItemGuids = new List<long>();

	private List<SMDAuctionItem> m_SearchItems = new List<SMDAuctionItem>();

	private List<SMDAuctionItem> m_PriceItems = new List<SMDAuctionItem>();

	private List<SMDAuctionDealRecord> m_DealRecords = new List<SMDAuctionDealRecord>();
}
