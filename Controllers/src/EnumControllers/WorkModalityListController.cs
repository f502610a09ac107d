/*
 * Answers GET api/WorkModalityList with the GenericCatalog list read from a new
 * WorkModalityPresenter.
 */
using Microsoft.AspNetCore.Mvc;
using Presenters.EnumPresenters;
using UseCasesDTOs._Common;

namespace Controllers.EnumControllers
{
    /// <summary>
    /// Renaming the class changes the URL, because the route derives from it.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class WorkModalityListController : ControllerBase
    {
        [HttpGet()]
        public List<GenericCatalog> Get()
        {
            return new WorkModalityPresenter().Content;
        }
    }
}
