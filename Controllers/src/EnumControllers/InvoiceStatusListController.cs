/*
 * Answers GET api/InvoiceStatusList with the GenericCatalog list read from a new
 * InvoiceStatusPresenter.
 */
using Microsoft.AspNetCore.Mvc;
using Presenters.EnumPresenters;
using UseCasesDTOs._Common;

namespace Controllers.EnumControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class InvoiceStatusListController : ControllerBase
    {
        [HttpGet()]
        public List<GenericCatalog> Get()
        {
            // A new presenter is built on each request, and the controller keeps no state between
            // calls.
            return new InvoiceStatusPresenter().Content;
        }
    }
}
