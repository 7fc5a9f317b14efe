public enum State { NextLevel, Restart }
