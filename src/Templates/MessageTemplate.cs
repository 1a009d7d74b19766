/*
 * Holds a greeting and a farewell text, each an empty string by default, exposed as plain get/set
 * properties.
 */
namespace Templates
{
    class MessageTemplate
    {
        private string greeting = "";
        private string farewell = "";
        public string Greeting
        {
            get { return greeting; }
            set { greeting = value; }
        }

        public string Farewell
        {
            get { return farewell; }
            set { farewell = value; }
        }

    }
}
