/*
 * Record DTOs pair a ClientId and a RecordTime with one reading, which is L for cracks and Value
 * for the others. A report request gives an optional StartTime and EndTime window, and each report
 * holds a client's time and value items.
 */
using System;
using System.Collections.Generic;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.TunnelCountryRock.Records.Dtos;

public class TunnelCountryRockCrackRecordDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }

    public DateTime RecordTime { get; set; }

    public double L { get; set; }
}

/// <summary>
/// Also the create and update input of the stress record service. On update, the CrudAppService
/// base overwrites its Id with the id argument before mapping it onto the entity.
/// </summary>
public class TunnelCountryRockStressRecordDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }

    public DateTime RecordTime { get; set; }

    public double Value { get; set; }
}

public class TunnelCountryRockSubsideRecordDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }

    public DateTime RecordTime { get; set; }

    public double Value { get; set; }
}

public class TunnelCountryRockReportRequestDto
{
    public DateTime? StartTime { get; set; }

    public DateTime? EndTime { get; set; }
}

public class TunnelCountryRockReportDto
{
    public Guid ClientId { get; set; }

    public string ClientName { get; set; }

    public List<TunnelCountryRockTimeValueItemDto> Items { get; set; }
}

public class TunnelCountryRockTimeValueItemDto
{
    public DateTime Time { get; set; }

    public double Value { get; set; }
}
