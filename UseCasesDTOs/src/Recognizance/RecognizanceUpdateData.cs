/*
 * Adds the Id of the recognizance being changed to the shared editable fields.
 */
namespace UseCasesDTOs.Recognizance
{
    public class RecognizanceUpdateData : RecognizanceCommonEditableData
    {
        public int Id { get; set; }
    }
}
