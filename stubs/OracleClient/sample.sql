-- 替身（stub）：Oracle 连接（用户 codeplus）的示例模式：两张带说明的表、一个视图和一个存储过程。
CREATE SCHEMA codeplus;
SET search_path = codeplus;
CREATE TABLE customers (
  customer_id integer PRIMARY KEY,
  customer_name varchar(50) NOT NULL,
  city varchar(30) DEFAULT 'Beijing'
);
CREATE TABLE orders (
  order_id integer PRIMARY KEY,
  customer_id integer NOT NULL REFERENCES customers (customer_id),
  order_date timestamp DEFAULT now(),
  amount numeric(12, 2) NOT NULL,
  remark varchar(200)
);
COMMENT ON COLUMN customers.customer_id IS '客户编号';
COMMENT ON COLUMN customers.customer_name IS '客户名称';
COMMENT ON COLUMN orders.amount IS '订单金额';
CREATE VIEW v_customer_orders AS
  SELECT c.customer_name, o.order_id, o.amount FROM customers c JOIN orders o ON o.customer_id = c.customer_id;
CREATE PROCEDURE add_customer(p_id integer, p_name varchar, p_city varchar)
LANGUAGE sql AS $$ INSERT INTO customers VALUES (p_id, p_name, p_city) $$;
