namespace Templates
{
    class MessageTemplate
    {
        private string strSubject = "";
        private string strInfo = "";
        public string Greeting
        {
            get { return strSubject; }
            set { strSubject = value; }
        }

        public string Farewell
        {
            get { return strInfo; }
            set { strInfo = value; }
        }

    }
}
