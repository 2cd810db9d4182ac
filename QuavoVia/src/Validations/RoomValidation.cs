/*
 * Carries the result of checking a room form: one error text each for name, password and server,
 * plus isValid. A new instance starts valid with every message empty.
 */
namespace QuavoVia.Validations
{
    public class RoomValidation
    {
        public string roomNameError { get; set; }
        public string roomPasswordError { get; set; }
        public string roomServerError { get; set; }
        public bool isValid { get; set; }

        public RoomValidation()
        {
            this.roomNameError = "";
            this.roomPasswordError = "";
            this.roomServerError = "";
            this.isValid = true;
        }
    }
}
