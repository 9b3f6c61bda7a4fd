/*
 * Exercises the crack, stress and subside record services end to end: each test creates two
 * clients through the client app service, stores the shared Samples for one of them, then checks
 * listing, lookup and the report. Crack and subside records go straight into the repository, while
 * stress records go through the app service's create, update and delete. AssertAverages holds the
 * expected report for the Span window, which all three tests share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using Zalvotia.Ics.TunnelCountryRock.Clients;
using Zalvotia.Ics.TunnelCountryRock.Records;
using Zalvotia.Ics.TunnelCountryRock.Records.Dtos;

namespace Zalvotia.Ics.TunnelCountryRock.Tests;

/// <summary>Records of one client in two 10-minute steps: averages 2 and 5, then 0; the other client's are all 0.</summary>
public class RecordAppServiceTests : TunnelCountryRockTestBase
{
    private static readonly DateTime Start = new(2026, 1, 5, 8, 0, 0);
    /// <summary>
    /// Each pair is minutes after Start and a value: minutes 1 and 2 fall in the first 10-minute
    /// step, averaging (1+3)/2 = 2, and minute 12 alone gives 5 in the second step.
    /// </summary>
    private static readonly (int Minutes, double Value)[] Samples = { (1, 1), (2, 3), (12, 5) };

    /// <summary>
    /// A 30-minute window from Start, so each report holds three steps, and the third has no
    /// records.
    /// </summary>
    private static TunnelCountryRockReportRequestDto Span => new() { StartTime = Start, EndTime = Start.AddMinutes(30) };

    private static void AssertAverages(List<TunnelCountryRockReportDto> reports, Guid withRecords, Guid withoutRecords)
    {
        // The third step has no records and is expected as 0, not left out.
        Assert.Equal(new[] { 2.0, 5, 0 }, reports.Single(x => x.ClientId == withRecords).Items.Select(x => x.Value));
        // new double[3] is three zeros, so a client with no records still gets every step.
        Assert.Equal(new double[3], reports.Single(x => x.ClientId == withoutRecords).Items.Select(x => x.Value));
    }

    [Fact]
    public async Task CrackRecords_Read_And_ReportAverageL()
    {
        var clients = GetRequiredService<ITunnelCountryRockCrackClientAppService>();
        var withRecords = await clients.CreateAsync(new() { Name = "A" });
        var withoutRecords = await clients.CreateAsync(new() { Name = "B" });
        var repository = GetRequiredService<ITunnelCountryRockCrackRecordRepository>();
        foreach (var (minutes, value) in Samples)
        {
            await repository.InsertAsync(new TunnelCountryRockCrackRecord { ClientId = withRecords.Id, RecordTime = Start.AddMinutes(minutes), L = value });
        }

        var records = GetRequiredService<ITunnelCountryRockCrackRecordAppService>();
        // Sorting by L descending puts the value-5 record first, which GetAsync must then return.
        var list = await records.GetListAsync(new() { Sorting = "L desc" });
        Assert.Equal(3, list.TotalCount);
        Assert.Equal(5, (await records.GetAsync(list.Items[0].Id)).L);
        AssertAverages(await records.GetReportListAsync(Span), withRecords.Id, withoutRecords.Id);
    }

    [Fact]
    public async Task StressRecords_Crud_And_ReportAverageValue_TodayByDefault()
    {
        var clients = GetRequiredService<ITunnelCountryRockStressClientAppService>();
        var withRecords = await clients.CreateAsync(new() { Name = "A" });
        var withoutRecords = await clients.CreateAsync(new() { Name = "B" });
        var records = GetRequiredService<ITunnelCountryRockStressRecordAppService>();
        foreach (var (minutes, value) in Samples)
        {
            // The records are stored under the client without records first, so the later report
            // only passes if the updates below really move them.
            await records.CreateAsync(new() { ClientId = withoutRecords.Id, RecordTime = Start.AddMinutes(minutes), Value = value });
        }

        foreach (var record in (await records.GetListAsync(new())).Items)
        {
            record.ClientId = withRecords.Id;
            await records.UpdateAsync(record.Id, record);
        }

        // A value of 100 at minute 3 would lift the first step's average well above 2, so the
        // report shows whether the delete took effect.
        var stray = await records.CreateAsync(new() { ClientId = withRecords.Id, RecordTime = Start.AddMinutes(3), Value = 100 });
        await records.DeleteAsync(stray.Id);
        AssertAverages(await records.GetReportListAsync(Span), withRecords.Id, withoutRecords.Id);

        await records.CreateAsync(new() { ClientId = withRecords.Id, RecordTime = DateTime.Today.AddMinutes(5), Value = 7 });
        // An empty request reports on today: 24 hours of 10-minute steps gives 144 items, the
        // first starting at midnight and averaging only the record at minute 5.
        var today = (await records.GetReportListAsync(new())).Single(x => x.ClientId == withRecords.Id).Items;
        Assert.Equal((24 * 6, DateTime.Today, 7.0), (today.Count, today[0].Time, today[0].Value));
    }

    [Fact]
    public async Task SubsideRecords_Read_And_ReportAverageValue()
    {
        var clients = GetRequiredService<ITunnelCountryRockSubsideClientAppService>();
        var withRecords = await clients.CreateAsync(new() { Name = "A" });
        var withoutRecords = await clients.CreateAsync(new() { Name = "B" });
        var repository = GetRequiredService<ITunnelCountryRockSubsideRecordRepository>();
        foreach (var (minutes, value) in Samples)
        {
            await repository.InsertAsync(new TunnelCountryRockSubsideRecord { ClientId = withRecords.Id, RecordTime = Start.AddMinutes(minutes), Value = value });
        }

        var records = GetRequiredService<ITunnelCountryRockSubsideRecordAppService>();
        var list = await records.GetListAsync(new() { Sorting = "Value desc" });
        Assert.Equal(3, list.TotalCount);
        Assert.Equal(5, (await records.GetAsync(list.Items[0].Id)).Value);
        AssertAverages(await records.GetReportListAsync(Span), withRecords.Id, withoutRecords.Id);
    }
}
