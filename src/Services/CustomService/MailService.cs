namespace SOLRITRA.GrpcService.Services.CustomService;

/// <summary>Mail for FacilityBookingService, which holds it but sends nothing.</summary>
public interface IMailService
{
}

public class MailService : IMailService
{
}
