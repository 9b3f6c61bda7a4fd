/*
 * Gives read-only access to subsidence records and builds a per-client time series for reporting.
 * Records in the requested window are loaded once. They are grouped in memory by client and then
 * averaged in ten-minute buckets.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.TunnelCountryRock.Clients;
using Zalvotia.Ics.TunnelCountryRock.Records.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.TunnelCountryRock.Records;

public class TunnelCountryRockSubsideRecordAppService : ReadOnlyAppService<TunnelCountryRockSubsideRecord, TunnelCountryRockSubsideRecordDto, Guid, PagedAndSortedResultRequestDto>, ITunnelCountryRockSubsideRecordAppService
{
    protected override string GetPolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockSubsideRecord";
    protected override string GetListPolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockSubsideRecord";
    
    private readonly ITunnelCountryRockSubsideRecordRepository _repository;
    private readonly ITunnelCountryRockSubsideClientRepository _clientRepository;

    public TunnelCountryRockSubsideRecordAppService(ITunnelCountryRockSubsideRecordRepository repository,
        ITunnelCountryRockSubsideClientRepository clientRepository) : base(repository)
    {
        _repository = repository;
        _clientRepository = clientRepository;
    }

    /// <summary>
    /// Returns one entry for every subsidence client, including clients with no records. Their
    /// buckets are all zero.
    /// </summary>
    public async Task<List<TunnelCountryRockReportDto>> GetReportListAsync(TunnelCountryRockReportRequestDto input)
    {
        await CheckPolicyAsync(GetListPolicyName);
        // Missing bounds are written back into the caller's input. If StartTime is given but
        // EndTime is not, the end still defaults to tomorrow, not to start plus one day.
        input.StartTime ??= DateTime.Today;
        input.EndTime ??= DateTime.Today.AddDays(1);
        
        var clients = await _clientRepository.GetListAsync().ConfigureAwait(false);
        var query = await _repository.GetQueryableAsync().ConfigureAwait(false);
        // The window is half-open, so a record stamped exactly at EndTime is left out.
        query = query.Where(x => x.RecordTime >= input.StartTime && x.RecordTime < input.EndTime);
        var list = await _repository.AsyncExecuter.ToListAsync(query).ConfigureAwait(false);
        
        var result = new List<TunnelCountryRockReportDto>();
        // With the default one-day window, each client gets 1440 / 10 = 144 items.
        TimeSpan diff = TimeSpan.FromMinutes(10);
        foreach (var client in clients)
        {
            var item = new TunnelCountryRockReportDto
            {
                ClientId = client.Id,
                ClientName = client.Name,
                Items = new List<TunnelCountryRockTimeValueItemDto>()
            };
            // This is deferred LINQ, so it rescans the full record list for every bucket.
            var listByClientId = list.Where(x => x.ClientId == client.Id);
            var tempTime = input.StartTime.Value;
            // If EndTime is not after StartTime, the loop never runs and Items stays empty. A
            // window that is not a whole number of ten-minute steps ends with a shorter final
            // bucket, because records were already cut off at EndTime.
            while (tempTime < input.EndTime)
            {
                var listByTime = listByClientId.Where(x => x.RecordTime >= tempTime && x.RecordTime < tempTime + diff);
                item.Items.Add(new TunnelCountryRockTimeValueItemDto()
                {
                    Time = tempTime,
                    Value = listByTime.Any() ? listByTime.Average(x => x.Value) : 0
                });
                tempTime += diff;
            }
            result.Add(item);
        }

        return result;
    }
}
