/*
 * Push switches per message category; each is a nullable bool, so a switch can stay unset instead
 * of true or false.
 */
namespace fenlaNex.Core.Api.V2.Common
{
    public class PushProperties
    {
        public bool? PushConfirmable { get; set; }

        public bool? PushNormal { get; set; }

        public bool? PushPatho { get; set; }

        public bool? PushHighPatho { get; set; }

        public bool? PushUrgent { get; set; }

        public bool? PushNews { get; set; }
    }
}
