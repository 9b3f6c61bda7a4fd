/*
 * Serves read-only crack records and builds a per-client report of ten-minute averages.
 * GetReportListAsync checks the list policy and fills in a default one-day window. It then loads
 * the client list and every record in the window once. For each client it walks the window in
 * ten-minute steps and emits one item per step, holding the average of L over that client's
 * records in the step.
 */
using Zalvotia.Ics.TunnelCountryRock.Clients;
using Zalvotia.Ics.TunnelCountryRock.Records.Dtos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.TunnelCountryRock.Records;

public class TunnelCountryRockCrackRecordAppService : ReadOnlyAppService<TunnelCountryRockCrackRecord, TunnelCountryRockCrackRecordDto, Guid, PagedAndSortedResultRequestDto>, ITunnelCountryRockCrackRecordAppService
{
    /// <summary>
    /// Single reads and list reads share one permission name, so anyone allowed to list records may
    /// also request the report.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockCrackRecord";
    protected override string GetListPolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockCrackRecord";

    private readonly ITunnelCountryRockCrackRecordRepository _repository;

    private readonly ITunnelCountryRockCrackClientRepository _clientRepository;

    public TunnelCountryRockCrackRecordAppService(
        ITunnelCountryRockCrackRecordRepository repository,
        ITunnelCountryRockCrackClientRepository clientRepository
        ) : base(repository)
    {
        _repository = repository;
        _clientRepository = clientRepository;


    }

    public async Task<List<TunnelCountryRockReportDto>> GetReportListAsync(TunnelCountryRockReportRequestDto input)
    {
        await CheckPolicyAsync(GetListPolicyName);

        // A missing StartTime becomes local midnight today and a missing EndTime becomes midnight
        // tomorrow; both are written back into input.
        if (!input.StartTime.HasValue)
        {
            input.StartTime = DateTime.Today;
        }

        if (!input.EndTime.HasValue)
        {
            input.EndTime = DateTime.Today.AddDays(1);
        }

        var clients = await _clientRepository.GetListAsync();

        var queryable = await _repository.GetQueryableAsync();

        // The window is half-open, [StartTime, EndTime), so a record stamped exactly at EndTime is
        // left out, matching the bucket bounds below.
        var data = await _repository.AsyncExecuter.ToListAsync(queryable.Where(x => x.RecordTime >= input.StartTime && x.RecordTime < input.EndTime));

        var result = new List<TunnelCountryRockReportDto>();

        var intervalTime = TimeSpan.FromMinutes(10);

        foreach (var client in clients)
        {

            var tempData = new TunnelCountryRockReportDto()
            {
                ClientId = client.Id,
                ClientName = client.Name,
                Items = new List<TunnelCountryRockTimeValueItemDto>(),
            };

            // This is a deferred filter over the in-memory list, so it is re-enumerated for every
            // bucket.
            var clientData = data.Where(x => x.ClientId == client.Id);

            var tempTime = input.StartTime.Value;

            // With StartTime 00:00 and EndTime 24:00 this yields 144 items, at 00:00, 00:10, …
            // 23:50. If EndTime is not after StartTime, the client gets no items.
            while (tempTime < input.EndTime)
            {
                var tempDatas = clientData.Where(x => x.RecordTime >= tempTime && x.RecordTime < tempTime + intervalTime);

                // Empty buckets report 0 instead of being skipped, so every client gets the same
                // number of items.
                tempData.Items.Add(new TunnelCountryRockTimeValueItemDto()
                {
                    Time = tempTime,
                    Value = tempDatas.Any()? tempDatas.Average(x => x.L) : 0
                });

                tempTime = tempTime + intervalTime;
            }


            result.Add(tempData);
        }


        return result;

    }
}
