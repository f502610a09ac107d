/*
 * Answers GET api/ResponsiveLetterList with the GenericCatalog list read from a new
 * ResponsiveLetterPresenter.
 */
using Microsoft.AspNetCore.Mvc;
using Presenters.EnumPresenters;
using UseCasesDTOs._Common;

namespace Controllers.EnumControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ResponsiveLetterListController : ControllerBase
    {
        [HttpGet()]
        public List<GenericCatalog> Get()
        {
            // The list is rebuilt per request, so callers never share one instance.
            return new ResponsiveLetterPresenter().Content;
        }
    }
}
