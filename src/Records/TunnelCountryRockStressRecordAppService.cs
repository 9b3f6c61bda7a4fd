/*
 * Serves create, read, update and delete for stress records through ABP's CrudAppService, and adds
 * a report that averages each client's readings into ten-minute slots. The report fills in a
 * default window if none is given, then loads every client and that window's records in one query
 * each. It then filters the loaded records in memory for each client and each slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.TunnelCountryRock.Records.Dtos;
using Zalvotia.Ics.TunnelCountryRock.Clients;

namespace Zalvotia.Ics.TunnelCountryRock.Records;

public class TunnelCountryRockStressRecordAppService : CrudAppService<TunnelCountryRockStressRecord, TunnelCountryRockStressRecordDto, Guid, PagedAndSortedResultRequestDto>, ITunnelCountryRockStressRecordAppService
{
    /// <summary>
    /// Get and list share one policy, while create, update and delete each require their own.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockStressRecord";
    protected override string GetListPolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockStressRecord";
    protected override string CreatePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockStressRecord.Create";
    protected override string UpdatePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockStressRecord.Update";
    protected override string DeletePolicyName { get; set; } = "TunnelCountryRock.TunnelCountryRockStressRecord.Delete";

    private readonly ITunnelCountryRockStressRecordRepository _repository;
    private readonly ITunnelCountryRockStressClientRepository _clientRepository;

    public TunnelCountryRockStressRecordAppService(ITunnelCountryRockStressRecordRepository repository, ITunnelCountryRockStressClientRepository clientRepository)
        : base(repository)
    {
        _repository = repository;
        _clientRepository = clientRepository;
    }

    public async Task<List<TunnelCountryRockReportDto>> GetReportListAsync(TunnelCountryRockReportRequestDto input)
    {
        await CheckPolicyAsync(GetListPolicyName);
        // A missing bound defaults to today's midnight through the next midnight, and the caller's
        // input object is changed in place.
        if (input.StartTime == null) {
            input.StartTime = DateTime.Today;
        }

        if (input.EndTime == null) {
            input.EndTime = DateTime.Today.AddDays(1);
        }

        var clients = await _clientRepository.GetListAsync();
        var sourceItems = await _repository.GetQueryableAsync();
        // Records are fetched once for the half-open window, where the start is included and the
        // end is not, so the per-client loops below work on this in-memory list.
        var records = await _repository.AsyncExecuter.ToListAsync(sourceItems.Where(x => x.RecordTime >= input.StartTime && x.RecordTime < input.EndTime));

        var response = new List<TunnelCountryRockReportDto>();
        var diff = TimeSpan.FromMinutes(10);
        foreach (var client in clients)
        {
            var report = new TunnelCountryRockReportDto {
                ClientId = client.Id,
                ClientName = client.Name,
                Items = new List<TunnelCountryRockTimeValueItemDto>()
            };
            var clientRecords = records.Where(x => x.ClientId == client.Id);
            // Slots start at StartTime and step ten minutes while the slot start is before
            // EndTime, so a one-day window gives 144 slots; a final partial slot only holds
            // records already inside the window.
            var tempTime = input.StartTime.Value;
            while (tempTime < input.EndTime)
            {
                var items = clientRecords.Where(x => x.RecordTime >= tempTime && x.RecordTime < tempTime + diff);
                report.Items.Add(new TunnelCountryRockTimeValueItemDto {
                    Time = tempTime,
                    Value = items.Any() ? items.Average(x => x.Value) : 0
                });
                tempTime += diff;
            }
            response.Add(report);
        }
        return response;
    }
}
