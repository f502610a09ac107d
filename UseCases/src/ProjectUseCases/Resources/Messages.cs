namespace UseCases.Resources;

/// <summary>
/// Error texts of the project use cases, in the wording the other interactors use.
/// </summary>
public static class Messages
{
    public static class Errors
    {
        public const string ErrorEntityNotExist = "El registro no existe";
        public const string ErrorStatusNotAllowed = "Operación inválida. El proyecto tiene un status que no permite la acción";
        public const string ErrorAuthenticatedUserIsInvalid = "El usuario autenticado no es válido";
        public const string ErrorUserIsNotMember = "El usuario no es colaborador o no pertenece a la unidad de negocio del proyecto";
        public const string ErrorEntityDelete = "Error al eliminar el registro";
    }
}
