/*
 * Declares the AutoMapper maps between entities and DTOs for client groups; crack, stress and
 * subside clients; subside nodes; and records. Entity-to-DTO maps serve reads, and the create and
 * update DTO-to-entity maps serve writes. The crack and stress client maps ignore GroupName, so
 * mapping never sets it and validation does not flag it.
 */
using AutoMapper;
using Zalvotia.Ics.TunnelCountryRock.Clients;
using Zalvotia.Ics.TunnelCountryRock.Clients.Dtos;
using Zalvotia.Ics.TunnelCountryRock.Records;
using Zalvotia.Ics.TunnelCountryRock.Records.Dtos;

namespace Zalvotia.Ics.TunnelCountryRock;

public class TunnelCountryRockApplicationAutoMapperProfile : Profile
{
    public TunnelCountryRockApplicationAutoMapperProfile()
    {
        CreateMap<TunnelCountryRockClientGroup, TunnelCountryRockClientGroupDto>();
        // MemberList.Source makes validation check that every DTO property maps onto the entity,
        // not that every entity member is filled.
        CreateMap<CreateUpdateTunnelCountryRockClientGroupDto, TunnelCountryRockClientGroup>(MemberList.Source);

        // 破裂
        CreateMap<TunnelCountryRockCrackClient, TunnelCountryRockCrackClientDto>()
            .ForMember(x => x.GroupName, options => options.Ignore());
        CreateMap<CreateTunnelCountryRockCrackClientDto, TunnelCountryRockCrackClient>(MemberList.Source);
        CreateMap<UpdateTunnelCountryRockCrackClientDto, TunnelCountryRockCrackClient>(MemberList.Source);

        // 应力
        CreateMap<TunnelCountryRockStressClient, TunnelCountryRockStressClientDto>()
            .ForMember(x => x.GroupName, options => options.Ignore());
        CreateMap<CreateTunnelCountryRockStressClientDto, TunnelCountryRockStressClient>(MemberList.Source);
        CreateMap<UpdateTunnelCountryRockStressClientDto, TunnelCountryRockStressClient>(MemberList.Source);

        CreateMap<TunnelCountryRockCrackRecord, TunnelCountryRockCrackRecordDto>();
        CreateMap<TunnelCountryRockStressRecord, TunnelCountryRockStressRecordDto>();
        // Stress records are the only record type mapped in both directions, so a stress record
        // DTO can be turned back into an entity.
        CreateMap<TunnelCountryRockStressRecordDto, TunnelCountryRockStressRecord>(MemberList.Source);

        // 沉降
        CreateMap<TunnelCountryRockSubsideClient, TunnelCountryRockSubsideClientDto>();
        CreateMap<CreateTunnelCountryRockSubsideClientDto, TunnelCountryRockSubsideClient>(MemberList.Source);
        CreateMap<UpdateTunnelCountryRockSubsideClientDto, TunnelCountryRockSubsideClient>(MemberList.Source);


        // Subside nodes get the same read, create and update trio as the clients.
        CreateMap<TunnelCountryRockSubsideClientNode, TunnelCountryRockSubsideClientNodeDto>();
        CreateMap<CreateTunnelCountryRockSubsideClientNodeDto, TunnelCountryRockSubsideClientNode>(MemberList.Source);
        CreateMap<UpdateTunnelCountryRockSubsideClientNodeDto, TunnelCountryRockSubsideClientNode>(MemberList.Source);
        
        CreateMap<TunnelCountryRockSubsideRecord, TunnelCountryRockSubsideRecordDto>();


    }
}
