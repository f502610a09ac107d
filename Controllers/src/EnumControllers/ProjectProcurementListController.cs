/*
 * Answers GET api/ProjectProcurementList with the list from ProjectProcurementTypePresenter.
 */
using Microsoft.AspNetCore.Mvc;
using Presenters.EnumPresenters;
using UseCasesDTOs._Common;

namespace Controllers.EnumControllers
{
    /// <summary>
    /// The route comes from the class name, so it differs from the presenter's name, which ends in
    /// TypePresenter.
    /// </summary>
    [Route("api/[controller]")]
    [ApiController]
    public class ProjectProcurementListController : ControllerBase
    {
        [HttpGet()]
        public List<GenericCatalog> Get()
        {
            return new ProjectProcurementTypePresenter().Content;
        }
    }
}
