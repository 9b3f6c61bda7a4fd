// Stand-in for Volo.Abp.Ddd.Application.Contracts (ABP is not served here): the DTO base types.
using System.Collections.Generic;

namespace Volo.Abp.Application.Dtos;

public class EntityDto<TKey>
{
    public TKey Id { get; set; }
}

public class PagedAndSortedResultRequestDto
{
    public int SkipCount { get; set; }

    /// <summary>
    /// ABP validates this against 1 to MaxMaxResultCount; this stub checks nothing.
    /// </summary>
    public int MaxResultCount { get; set; } = 10;

    public string Sorting { get; set; }
}

public class ListResultDto<T>
{
    public ListResultDto(IReadOnlyList<T> items)
    {
        Items = items;
    }

    public IReadOnlyList<T> Items { get; set; }
}

public class PagedResultDto<T> : ListResultDto<T>
{
    public PagedResultDto(long totalCount, IReadOnlyList<T> items) : base(items)
    {
        TotalCount = totalCount;
    }

    public long TotalCount { get; set; }
}
