/*
 * Answers GET api/SupplierDocumentsList with the GenericCatalog list read from a new
 * SupplierDocumentsPresenter.
 */
using Microsoft.AspNetCore.Mvc;
using Presenters.EnumPresenters;
using UseCasesDTOs._Common;

namespace Controllers.EnumControllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class SupplierDocumentsListController : ControllerBase
    {
        /// <summary>
        /// The empty HttpGet template maps this action to the controller route itself.
        /// </summary>
        [HttpGet()]
        public List<GenericCatalog> Get()
        {
            return new SupplierDocumentsPresenter().Content;
        }
    }
}
