/*
 * Uses the shared recognizance fields unchanged for creation and adds nothing of its own.
 */
namespace UseCasesDTOs.Recognizance
{
    public class RecognizanceCreateData : RecognizanceCommonEditableData
    {
    }
}
