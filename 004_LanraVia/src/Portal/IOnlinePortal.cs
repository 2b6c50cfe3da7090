using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace LanraVia.Portal
{
	public enum eSortResult
	{
		None,
		Distance,
		LastUsed,
		Rating,
		Name,
		Source,
		Scale
	}

	public interface IOnlinePortal
	{
		Task<SearchResults> Search (SearchJob search);
		String Description { get; }

		List<Category> Categories { get; }
	}
}
