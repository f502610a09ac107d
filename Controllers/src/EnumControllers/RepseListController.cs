/*
 * Answers GET api/RepseList with the GenericCatalog list read from a new RepsePresenter.
 */
using Microsoft.AspNetCore.Mvc;
using Presenters.EnumPresenters;
using UseCasesDTOs._Common;

namespace Controllers.EnumControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class RepseListController : ControllerBase
    {
        [HttpGet()]
        public List<GenericCatalog> Get()
        {
            // The framework serializes the presenter's Content as the response body.
            return new RepsePresenter().Content;
        }
    }
}
