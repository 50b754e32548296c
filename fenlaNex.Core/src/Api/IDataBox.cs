/*
 * Contract for data boxes: create from a template, read, update and delete, list all, per user or
 * per sender, and fetch messages for export from several boxes at once. SetProcessesByDataBoxId
 * takes the same process objects that GetProcessesByDataBoxId returns, so a caller can read, edit
 * and write them back.
 */
using fenlaNex.Core.Api.V2.Response.DataBox;
using fenlaNex.Core.Service.V1.DataBox;

namespace fenlaNex.Core.Api
{
    public interface IDataBox
    {
        CreateByTemplateResponse CreateByTemplate(GetByIdResponse.DataBoxInformation databox);

        GetByIdResponse GetById(int id);

        UpdateResponse Update(GetByIdResponse.DataBoxInformation databox);

        GetListResponse GetList();

        GetListByUserIdResponse GetListByUserId(int userId);

        GetListBySenderIdResponse GetListBySenderId(int senderId);

        GetProcessesByDataBoxIdResponse GetProcessesByDataBoxId(int dataBoxId);

        SetProcessesByDataBoxIdResponse SetProcessesByDataBoxId(
            int dataBoxId, GetProcessesByDataBoxIdResponse.DataBoxProcessInformation[] processes);

        DeleteByIdResponse DeleteById(GetByIdResponse.DataBoxInformation dataBox);

        GetMessagesForExportResponse GetMessagesForExport(int[] dataBoxIds);

        GetAvailableDataBoxesResponse GetAvailableDataBoxes();
    }
}
