/*
 * Contracts for the record services. Crack and subside records are read-only, while stress records
 * get full CRUD with one DTO used as output and as both inputs. All three services add
 * GetReportListAsync, which returns a list of per-client reports for the requested window.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Zalvotia.Ics.TunnelCountryRock.Records.Dtos;

namespace Zalvotia.Ics.TunnelCountryRock.Records;

public interface ITunnelCountryRockCrackRecordAppService
    : IReadOnlyAppService<TunnelCountryRockCrackRecordDto, Guid, PagedAndSortedResultRequestDto>
{
    Task<List<TunnelCountryRockReportDto>> GetReportListAsync(TunnelCountryRockReportRequestDto input);
}

public interface ITunnelCountryRockStressRecordAppService : ICrudAppService<TunnelCountryRockStressRecordDto, Guid,
    PagedAndSortedResultRequestDto, TunnelCountryRockStressRecordDto, TunnelCountryRockStressRecordDto>
{
    /// <summary>
    /// The tests expect this, and the two other report methods, to be refused when no permission is
    /// granted.
    /// </summary>
    Task<List<TunnelCountryRockReportDto>> GetReportListAsync(TunnelCountryRockReportRequestDto input);
}

public interface ITunnelCountryRockSubsideRecordAppService
    : IReadOnlyAppService<TunnelCountryRockSubsideRecordDto, Guid, PagedAndSortedResultRequestDto>
{
    Task<List<TunnelCountryRockReportDto>> GetReportListAsync(TunnelCountryRockReportRequestDto input);
}
