/*
 * Holds shared Spanish confirmation texts for create, update and delete results.
 */
namespace Presenters._CommonPresenters;

public static class GenericMessagePresenter
{
    /// <summary>
    /// Static and not readonly, so any assignment changes the text for every later reader in the
    /// process.
    /// </summary>
    public static string CreatedMessage = "Se ha creado el registro correctamente";
    public static string UpdatedMessage = "Se ha actualizado el registro correctamente";
    public static string DeletedMessage = "Se ha eliminado el registro correctamente";
}
