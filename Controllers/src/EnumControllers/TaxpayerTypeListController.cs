/*
 * Answers GET api/TaxpayerTypeList with the GenericCatalog list read from a new
 * TaxpayerTypePresenter.
 */
using Microsoft.AspNetCore.Mvc;
using Presenters.EnumPresenters;
using UseCasesDTOs._Common;

namespace Controllers.EnumControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class TaxpayerTypeListController : ControllerBase
    {
        [HttpGet()]
        public List<GenericCatalog> Get()
        {
            // Whatever Content holds, including an empty list, is returned unchanged.
            return new TaxpayerTypePresenter().Content;
        }
    }
}
