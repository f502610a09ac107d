/*
 * Answers GET api/MaritalStatusList with the GenericCatalog list read from a new
 * MaritalStatusPresenter.
 */
using Microsoft.AspNetCore.Mvc;
using Presenters.EnumPresenters;
using UseCasesDTOs._Common;

namespace Controllers.EnumControllers
{
    /// <summary>
    /// The [controller] token takes the class name without its Controller suffix.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class MaritalStatusListController : ControllerBase
    {
        [HttpGet()]
        public List<GenericCatalog> Get()
        {
            return new MaritalStatusPresenter().Content;
        }
    }
}
